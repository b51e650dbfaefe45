/*
 * Turns tint-formula CSV text into formula objects. Desserializar parses the text into
 * Maxvinil_SERIAL_CSV rows. ProcessarEnumerable groups those rows by colour (code and name),
 * collection, product and base, and emits one TintometriaComum per base group. Each colourant in a
 * base group takes its quart, gallon and can amounts from the first row whose package label
 * matches. Processar wraps ProcessarEnumerable and returns a list.
 */
using LeitorTintometrico.Infraestructure;
using static LeitorTintometrico.Infraestructure.Enums;
using LeitorTintometrico.ProcessadorTintometrico.Interfaces;
using LeitorTintometrico.Tintas;
using LeitorTintometrico.Tintometrias.Classes;
using LeitorTintometrico.Tintometrias.Interfaces;
using Serializador;
using Serializador.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace LeitorTintometrico.ProcessadorTintometrico.Classes
{
    internal class ProcessadorCSVMaxVinil : IProcessadorTintometrico
    {
        /// <summary>
        /// 1 / 1 is integer division done at compile time, so PULSO is 1 and multiplying MLS by it
        /// leaves the millilitre value unchanged.
        /// </summary>
        public const decimal PULSO = 1 / 1;

        public IEnumerable<ISerializavel> Desserializar(string content)
        {
            // The rows come back as Maxvinil_SERIAL_CSV, the only type the Cast in
            // ProcessarEnumerable accepts; any other ISerializavel passed there raises
            // InvalidCastException.
            var serializador = new SerializadorCSV<Maxvinil_SERIAL_CSV>();
            return serializador.Desserializar(content);
        }

        public IEnumerable<ITintometria> ProcessarEnumerable(IEnumerable<ISerializavel> serializaveis)
        {
            // The nested lambdas below all append to this list, and each formula is added only
            // after its colourant list is complete.
            IList<ITintometria> retorno = Enumerable.Empty<ITintometria>().ToList();

            // The keys are the raw CSV values before quotes are stripped, so a quoted and an
            // unquoted form of the same code make separate colour groups. GroupBy keeps
            // first-appearance order, so the output follows the file order.
            var agrupamentoPrimarioPorCor = serializaveis.Cast<Maxvinil_SERIAL_CSV>()
                .GroupBy(x => new { CodigoTinta = x.COD_COR, NomeCor = x.NOME_COR }).ToList();

            agrupamentoPrimarioPorCor.ForEach(cor =>
            {
                List<IGrouping<string, Maxvinil_SERIAL_CSV>> agrupamentoSecundarioPorColecao = cor.ToList().GroupBy(x => x.COLECAO).ToList();

                agrupamentoSecundarioPorColecao.ForEach(colecao =>
                {
                    List<IGrouping<string,Maxvinil_SERIAL_CSV>> agrupamentoTersoarioPorProduto = colecao.ToList().GroupBy(x => x.PRODUTO).ToList();

                    agrupamentoTersoarioPorProduto.ForEach( produto =>
                    {
                        // The four levels of grouping give one formula per distinct colour,
                        // collection, product and base. For example, one colour, collection and
                        // product with rows for bases A and B yields two formulas.
                        List<IGrouping<string,Maxvinil_SERIAL_CSV>> agrupamentoQuaternarioPorBase = produto.GroupBy(x => x.BASE).ToList();

                        agrupamentoQuaternarioPorBase.ForEach(_base =>
                        {
                            // A new list is made for each base group, so colourants never carry
                            // over into the next formula.
                            IList<ICoranteTintometrico> listaCorantes = Enumerable.Empty<ICoranteTintometrico>().ToList();

                            List<IGrouping<string,Maxvinil_SERIAL_CSV>> agrupamentoQuinarioPorCorante = _base.GroupBy(x => x.CORANTE).ToList();

                            // Each distinct colourant name gives one CoranteTintometrico, and a
                            // package with no matching row is left null rather than zero.
                            agrupamentoQuinarioPorCorante.ForEach(corante =>
                            {
                                // A label containing LITRO counts as a quart only up to the
                                // quart capacity limit, so a label reading 3,6 LITROS is not a
                                // quart; only the first match per package is kept.
                                Maxvinil_SERIAL_CSV embalagemQuarto = corante.ToList().Where(x => x.EMBALAGEM.Replace("\"","").Contains("LITRO") && x.CAPACIDADE <= TintometriaComum.LIMITE_MAXIMO_QT).FirstOrDefault();
                                // Gallon and can use plain substring matching with no capacity
                                // check. The rows picked must have CAPACIDADE and MLS set, since
                                // .Value throws on null.
                                Maxvinil_SERIAL_CSV embalagemGalao = corante.ToList().Where(x => x.EMBALAGEM.Replace("\"", "").Contains("GALÃO")).FirstOrDefault();
                                Maxvinil_SERIAL_CSV embalagemLata = corante.ToList().Where(x => x.EMBALAGEM.Replace("\"", "").Contains("LATA")).FirstOrDefault();

                                listaCorantes.Add(new CoranteTintometrico()
                                {
                                    NomeOriginalCoranteSerializado = corante.Key,
                                    Corante = corante.Key.Replace("\"","").GetEnumByShortName<CorantesMaxvinil>(),
                                    Quarto = embalagemQuarto is null ? null : new EmbalagemCorante()
                                    {
                                        Capacidade = embalagemQuarto.CAPACIDADE.Value,
                                        Mililitro = embalagemQuarto.MLS.Value * PULSO,
                                        Oncas = embalagemQuarto.ONCAS.Replace("\"","")
                                    },
                                    Galao = embalagemGalao is null ? null : new EmbalagemCorante()
                                    {
                                        Capacidade = embalagemGalao.CAPACIDADE.Value,
                                        Mililitro = embalagemGalao.MLS.Value * PULSO,
                                        Oncas = embalagemGalao.ONCAS.Replace("\"", "")
                                    },
                                    Lata = embalagemLata is null ? null : new EmbalagemCorante()
                                    {
                                        Capacidade = embalagemLata.CAPACIDADE.Value,
                                        Mililitro = embalagemLata.MLS.Value * PULSO,
                                        Oncas = embalagemLata.ONCAS.Replace("\"", "")
                                    }
                                });
                            });

                            // NomeBase is uppercased, but Produto is not. For product P and base
                            // A, NomeBase reads the fixed prefix, then P, then
                            // CARACTERE_SEPARADOR, then BASE A.
                            ITintometria tintometriaTemp = new TintometriaComum()
                            {
                                MarcaTinta = MarcasTintas.Maxvinil,
                                CodigoCor = cor.Key.CodigoTinta.Replace("\"", ""),
                                NomeCor = cor.Key.NomeCor.Replace("\"","").Trim().Replace("&", "E").ToUpper(),
                                ListaCorantes = listaCorantes,
                                Produto = produto.Key.Replace("\"", "").Replace("&", "E"),
                                NomeBase = $"MAXVINIL ACRILICO {produto.Key} {TintometriaComum.CARACTERE_SEPARADOR} BASE {_base.Key}".Replace("\"", "").Replace("&", "E").ToUpper(),
                                Colecao = colecao.Key.Replace("\"","").ToUpper()
                            };

                            retorno.Add(tintometriaTemp);
                        });
                    });
                });
            });

            return retorno;
        }

        public IEnumerable<ITintometria> Processar(IEnumerable<ISerializavel> serializaveis)
        {
            // ToList copies the result into a new list, so callers do not share the list built
            // inside ProcessarEnumerable.
            return ProcessarEnumerable(serializaveis).ToList();
        }
    }
}
