/*
 * Turns Colorbraz CSV tint formulas into tintometry records. Desserializar parses the text into
 * row objects. Processar casts those rows and nests groupings by color, base, product code,
 * product, collection and subcollection, then builds one TintometriaComum per innermost group. The
 * rows inside that group are the package sizes: each is sorted into quarter, gallon or can by its
 * capacity, and each colorant column becomes a CoranteTintometrico holding the amount for each
 * size. Processar expects rows from Desserializar, because the cast throws on any other
 * ISerializavel type.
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
using System.Globalization;
using System.Linq;

namespace LeitorTintometrico.ProcessadorTintometrico.Classes
{
    internal class ProcessadorCSVColorbraz : IProcessadorTintometrico
    {
        //---------------------------------------------------------------------
        // CONSTANTES

        private const string MARCA_TINTA = "COLORBRAZ";
        /// <summary>
        /// Words looked for in the product name to pick the leading base word of NomeBase.
        /// </summary>
        private readonly static string[] PRODUTOS_BASE = new[] { "ECOTEX", "COLORBRAZ" };
        /// <summary>
        /// Factor applied to every parsed colorant amount; at 1 the CSV value passes through
        /// unchanged.
        /// </summary>
        private readonly static decimal PULSO = 1M;

        //---------------------------------------------------------------------
        // MÉTODOS IMPLEMENTADOS

        public IEnumerable<ISerializavel> Desserializar(string content) => new SerializadorCSV<Colorbraz_SERIAL_CSV>().Desserializar(content);

        /// <summary>
        /// Empty input gives an empty list, since no groups form.
        /// </summary>
        public IEnumerable<ITintometria> Processar(IEnumerable<ISerializavel> serializaveis)
        {
            IList<ITintometria> retorno = new List<ITintometria>();
            // The key pairs name and id, so one color name with two ids yields two separate
            // records.
            List<IGrouping<(string NomeCor, string CodigoTinta), Colorbraz_SERIAL_CSV>> todasCores =
                serializaveis
                .Cast<Colorbraz_SERIAL_CSV>()
                .GroupBy(x => (x.nome_cor, x.cor_id))
                .ToList();

            todasCores.ForEach(cor =>
            {
                // GroupBy keeps keys in first-appearance order, so the output follows the order of
                // the CSV rows.
                List<IGrouping<string, Colorbraz_SERIAL_CSV>> todasBasesDaCor = cor.GroupBy(x => x.@base).ToList();

                todasBasesDaCor.ForEach(_base =>
                {
                    List<IGrouping<string, Colorbraz_SERIAL_CSV>> todosCodigoProduto = _base.GroupBy(x => x.cod_produto).ToList();

                    todosCodigoProduto.ForEach(codProduto =>
                    {
                        List<IGrouping<string, Colorbraz_SERIAL_CSV>> todosProdutos = codProduto.GroupBy(x => x.produto).ToList();

                        todosProdutos.ForEach(produto =>
                        {
                            // subcolecao and sub_colecao are distinct columns: the first feeds
                            // Colecao, the second SubColecao.
                            List<IGrouping<string, Colorbraz_SERIAL_CSV>> todasColecoes = produto.GroupBy(x => x.subcolecao).ToList();

                            todasColecoes.ForEach(colecao =>
                            {
                                List<IGrouping<string, Colorbraz_SERIAL_CSV>> todasSubColecoes = colecao.GroupBy(x => x.sub_colecao).ToList();

                                todasSubColecoes.ForEach(subColecao =>
                                {
                                    // A group is never empty, so the FirstOrDefault calls below
                                    // that take no predicate always find a row.
                                    List<Colorbraz_SERIAL_CSV> todosTamanhosEmbalagens = subColecao.ToList();
                                    // Bands are quarter up to LIMITE_MAXIMO_QT inclusive, gallon
                                    // strictly between the limits, and can from LIMITE_MAXIMO_GL
                                    // up. Only the first row in a band is used, and a band with no
                                    // row leaves that size null. A null capacity fails every
                                    // lifted comparison, so .Value below only runs on rows that
                                    // matched.
                                    Colorbraz_SERIAL_CSV pre = todosTamanhosEmbalagens.FirstOrDefault(x => x.embalagem <= TintometriaComum.LIMITE_MAXIMO_QT);
                                    Colorbraz_SERIAL_CSV medio = todosTamanhosEmbalagens.FirstOrDefault(x => x.embalagem < TintometriaComum.LIMITE_MAXIMO_GL && x.embalagem > TintometriaComum.LIMITE_MAXIMO_QT);
                                    Colorbraz_SERIAL_CSV grande = todosTamanhosEmbalagens.FirstOrDefault(x => x.embalagem >= TintometriaComum.LIMITE_MAXIMO_GL);

                                    // Colorant names come from the first row only, and the other
                                    // sizes are looked up by those same keys.
                                    List<string> todosCorantesNomes = todosTamanhosEmbalagens.FirstOrDefault().Corantes.Select(x => x.Key).ToList();
                                    IList<ICoranteTintometrico> listaCorantes = new List<ICoranteTintometrico>();
                                    foreach (string nomeCorante in todosCorantesNomes)
                                    {
                                        // Amounts are parsed with the invariant culture, so a
                                        // decimal point is read the same on any machine locale.
                                        // The raw column name is kept next to the mapped enum.
                                        listaCorantes.Add(
                                            new CoranteTintometrico
                                            {
                                                Corante = nomeCorante.GetEnumByShortName<CorantesColorbraz>(),
                                                NomeOriginalCoranteSerializado = nomeCorante,
                                                Quarto = (pre != null) ? new EmbalagemCorante
                                                {
                                                    Mililitro = decimal.Parse(pre.Corantes[nomeCorante], CultureInfo.InvariantCulture) * PULSO,
                                                    Capacidade = pre.embalagem.Value,
                                                    Oncas = null
                                                } : null,
                                                Galao = (medio != null) ? new EmbalagemCorante
                                                {
                                                    Mililitro = decimal.Parse(medio.Corantes[nomeCorante], CultureInfo.InvariantCulture) * PULSO,
                                                    Capacidade = medio.embalagem.Value,
                                                    Oncas = null
                                                } : null,
                                                Lata = (grande != null) ? new EmbalagemCorante
                                                {
                                                    Mililitro = decimal.Parse(grande.Corantes[nomeCorante], CultureInfo.InvariantCulture) * PULSO,
                                                    Capacidade = grande.embalagem.Value,
                                                    Oncas = null
                                                } : null
                                            }
                                        );
                                    }

                                    // Appending the brand guarantees a match when the product name
                                    // holds neither base word, so "PISO" yields "COLORBRAZ ".
                                    // Without a match the interpolation would give a lone space.
                                    // The trailing space is trimmed back off below.
                                    string produtoBase = $"{(produto.Key + " " + MARCA_TINTA).Split(' ').Where(prod => PRODUTOS_BASE.Contains(prod)).FirstOrDefault()} ";
                                    // Example: product "ECOTEX ACRILICO" gives produtoBase "ECOTEX
                                    // ". Replacing "ECOTEX" leaves "ACRILICO", so the result is
                                    // "ECOTEX ACRILICO". Product "PISO" gives "COLORBRAZ PISO".
                                    // Matching runs before ToUpper, so a lowercase base word is
                                    // not found. The replacements then turn "&" into "E" and move
                                    // three COLORBRAZ product lines under ECOTEX.
                                    string nomeBase = $"{produtoBase}{produto.Key.Replace(produtoBase.Trim(), " ").Trim()}".Trim()
                                        .ToUpper()
                                        .Replace("&", "E")
                                        .Replace("COLORBRAZ ULTRAMAIS", "ECOTEX ULTRAMAIS")
                                        .Replace("COLORBRAZ FACILITE", "ECOTEX FACILITE")
                                        .Replace("COLORBRAZ PAREDES E TETO", "ECOTEX PAREDES E TETO");

                                    // NomeBase appends an en dash and the base key, for example
                                    // "ECOTEX ACRILICO – " followed by the base in upper case.
                                    ITintometria tintometria = new TintometriaComum
                                    {
                                        MarcaTinta = MarcasTintas.Colorbraz,
                                        NomeCor = cor.Key.NomeCor.Replace("&", "E"),
                                        CodigoCor = cor.Key.CodigoTinta,
                                        NomeBase = $"{nomeBase} – {_base.Key}".ToUpper(),
                                        CodigoProduto = codProduto.Key,
                                        Produto = produto.Key.Replace("&", "E"),
                                        Colecao = colecao.Key.Replace("&", "E"),
                                        SubColecao = subColecao.Key,
                                        ListaCorantes = listaCorantes
                                    };

                                    // One record is added per color, base, code, product,
                                    // collection and subcollection combination.
                                    retorno.Add(tintometria);
                                });
                            });
                        });
                    });
                });
            });

            return retorno;
        }
    }
}
