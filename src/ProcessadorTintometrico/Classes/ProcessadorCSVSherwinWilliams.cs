/*
 * Turns tint-formula CSV text into formula objects. Desserializar parses the text into
 * SherwinWilliams_SERIAL_CSV rows, and ProcessarEnumerable groups them by colour (code and name),
 * collection, product and base, emitting one TintometriaComum per base group. Each colourant takes
 * its quart, gallon and can amounts from the first row whose label exactly matches one of the
 * label arrays. Each package's warning text is carried up to the formula. Processar wraps
 * ProcessarEnumerable and returns a list.
 */
using LeitorTintometrico.Infraestructure;
using static LeitorTintometrico.Infraestructure.Enums;
using LeitorTintometrico.ProcessadorTintometrico.Interfaces;
using LeitorTintometrico.Tintas;
using LeitorTintometrico.Tintometrias.Classes;
using LeitorTintometrico.Tintometrias.Interfaces;
using Serializador;
using Serializador.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LeitorTintometrico.ProcessadorTintometrico.Classes
{
    internal class ProcessadorCSVSherwinWilliams : IProcessadorTintometrico
    {
        /// <summary>
        /// 1 / 1 is integer division, so PULSO is 1 and MLS passes through unchanged.
        /// </summary>
        public const decimal PULSO = 1 / 1;
        /// <summary>
        /// The trailing space keeps this prefix apart from the product key in NomeBase, so product
        /// X gives "SW X" before the separator.
        /// </summary>
        private const string SHERWIN_WILLIAMS_ABREVIACAO = "SW ";
        private static readonly string[] EMBALAGEM_QUARTO = new[] { "QUARTO" };
        private static readonly string[] EMBALAGEM_GALAO = new[] { "GALAO" };
        /// <summary>
        /// Labels are compared whole and case-sensitively after quotes are stripped. So 14LTS.
        /// matches, but 14LTS or lata does not; a can row may carry any of these three labels.
        /// </summary>
        private static readonly string[] EMBALAGEM_LATA = new[] { "LATA", "14LTS.", "12.5LTS." };

        public IEnumerable<ISerializavel> Desserializar(string content)
        {
            var serializador = new SerializadorCSV<SherwinWilliams_SERIAL_CSV>();
            return serializador.Desserializar(content);
        }

        public IEnumerable<ITintometria> ProcessarEnumerable(IEnumerable<ISerializavel> serializaveis)
        {
            // Rows must be SherwinWilliams_SERIAL_CSV, or the Cast below throws
            // InvalidCastException; formulas are appended from inside the nested lambdas.
            IList<ITintometria> retorno = Enumerable.Empty<ITintometria>().ToList();

            // The keys are raw values with quotes still present, so quoted and unquoted forms of a
            // code group apart. GroupBy keeps the file's first-appearance order.
            var agrupamentoPrimarioPorCor = serializaveis.Cast<SherwinWilliams_SERIAL_CSV>()
                .GroupBy(x => new { CodigoTinta = x.COD_COR, NomeCor = x.NOME_COR }).ToList();

            agrupamentoPrimarioPorCor.ForEach(cor =>
            {
                List<IGrouping<string, SherwinWilliams_SERIAL_CSV>> agrupamentoSecundarioPorColecao = cor.ToList().GroupBy(x => x.COLECAO).ToList();

                agrupamentoSecundarioPorColecao.ForEach(colecao =>
                {
                    List<IGrouping<string, SherwinWilliams_SERIAL_CSV>> agrupamentoTersoarioPorProduto = colecao.ToList().GroupBy(x => x.PRODUTO).ToList();

                    agrupamentoTersoarioPorProduto.ForEach(produto =>
                    {
                        List<IGrouping<string, SherwinWilliams_SERIAL_CSV>> agrupamentoQuaternarioPorBase = produto.GroupBy(x => x.BASE).ToList();

                        agrupamentoQuaternarioPorBase.ForEach(_base =>
                        {
                            // A new list is made per base group, so each formula holds only its
                            // own colourants.
                            IList<ICoranteTintometrico> listaCorantes = Enumerable.Empty<ICoranteTintometrico>().ToList();

                            List<IGrouping<string, SherwinWilliams_SERIAL_CSV>> agrupamentoQuinarioPorCorante = _base.GroupBy(x => x.CORANTE).ToList();

                            // These are declared per base group, so warnings reset for each
                            // formula. They stay empty when no colourant has a row for that
                            // package.
                            string anotacoesQuarto = string.Empty;
                            string anotacoesGalao = string.Empty;
                            string anotacoesLata = string.Empty;

                            agrupamentoQuinarioPorCorante.ForEach(corante =>
                            {
                                // Only the first matching row per package is used, and a package
                                // with no row stays null. The chosen rows need CAPACIDADE and MLS,
                                // because .Value throws on null.
                                SherwinWilliams_SERIAL_CSV embalagemQuarto = corante.ToList().Where(x => EMBALAGEM_QUARTO.Contains(x.EMBALAGEM.Replace("\"",""))).FirstOrDefault();
                                SherwinWilliams_SERIAL_CSV embalagemGalao = corante.ToList().Where(x => EMBALAGEM_GALAO.Contains(x.EMBALAGEM.Replace("\"", ""))).FirstOrDefault();
                                SherwinWilliams_SERIAL_CSV embalagemLata = corante.ToList().Where(x => EMBALAGEM_LATA.Contains(x.EMBALAGEM.Replace("\"", ""))).FirstOrDefault();

                                // These are overwritten for every colourant that has a row for
                                // the package, so the formula keeps the last warning found for
                                // each package.
                                anotacoesQuarto = embalagemQuarto?.MSG_AVISO.Replace("\"", "") ?? anotacoesQuarto;
                                // When the package row is missing, ?. makes the whole chain null,
                                // and ?? keeps the earlier warning instead of clearing it.
                                anotacoesGalao = embalagemGalao?.MSG_AVISO.Replace("\"", "") ?? anotacoesGalao;
                                anotacoesLata = embalagemLata?.MSG_AVISO.Replace("\"", "") ?? anotacoesLata;

                                listaCorantes.Add(new CoranteTintometrico()
                                {
                                    NomeOriginalCoranteSerializado = corante.Key,
                                    Corante = corante.Key.Replace("\"","").GetEnumByShortName<CorantesSherwinWilliams>(),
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
                            // Quotes are stripped before the blank test below, so a name made only
                            // of quotes or spaces falls back to the colour code. For example,
                            // NOME_COR "" with code 1234 gives NomeCor 1234.
                            string nomeCor = cor.Key.NomeCor.Replace("\"", "");
                            string codigoCor = cor.Key.CodigoTinta.Replace("\"", "");
                            // NomeBase is built from the raw product and base keys, then
                            // quote-stripped, trimmed and uppercased. So product Y and base A give
                            // SW Y, CARACTERE_SEPARADOR, BASE A.
                            ITintometria tintometriaTemp = new TintometriaComum()
                            {
                                MarcaTinta = MarcasTintas.SherwinWilliams,
                                CodigoCor = codigoCor,
                                NomeCor = (String.IsNullOrWhiteSpace(nomeCor) ? codigoCor : nomeCor).RemoverAcentuacao().Trim().ToUpper().Replace("&", "E"),
                                ListaCorantes = listaCorantes,
                                Produto = produto.Key.Replace("\"", "").ToUpper().RemoverAcentuacao().Replace("&", "E"),
                                NomeBase = $"{SHERWIN_WILLIAMS_ABREVIACAO}{produto.Key} {TintometriaComum.CARACTERE_SEPARADOR} BASE {_base.Key}".Replace("\"", "").Trim().ToUpper().RemoverAcentuacao().Replace("&", "E"),
                                Colecao = colecao.Key.Replace("\"", "").ToUpper().RemoverAcentuacao().Replace("&", "E"),
                                AnotacoesQuarto = anotacoesQuarto,
                                AnotacoesGalao = anotacoesGalao,
                                AnotacoesLata = anotacoesLata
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
            // This returns a new list copied from the one ProcessarEnumerable builds.
            return ProcessarEnumerable(serializaveis).ToList();
        }
    }
}
