/*
 * Turns CSV text of tint formulas into tintometry records in two steps. Desserializar parses the
 * text into rows through a generic CSV serializer. Processar takes those rows and nests groupings
 * by color code and name, base, product code, product, collection and subcollection. Each
 * innermost group becomes one TintometriaComum, holding per-colorant amounts for up to three
 * package sizes picked by capacity thresholds. Processar casts every element to
 * Lukscolor_SERIAL_CSV, so it expects Desserializar's output, and any other element type throws
 * once the sequence is enumerated.
 */
using Serializador;
using Serializador.Base;
using Serializador.Interfaces;
using LeitorTintometrico.Tintas;
using LeitorTintometrico.ProcessadorTintometrico.Interfaces;
using System.Collections.Generic;
using System.Globalization;
using LeitorTintometrico.Tintometrias.Classes;
using System.Linq;
using LeitorTintometrico.Tintometrias.Interfaces;
using LeitorTintometrico.Infraestructure;
using static LeitorTintometrico.Infraestructure.Enums;

namespace LeitorTintometrico.ProcessadorTintometrico.Classes
{
    internal class ProcessadorCSVLukscolor : ProcessadorTintometrico.Interfaces.IProcessadorTintometrico
    {
        const string MARCA_TINTA = "LUKSCOLOR";

        /// <summary>
        /// Every parsed colorant amount is multiplied by this factor; at 1 the values pass through
        /// unchanged.
        /// </summary>
        public static readonly decimal PULSO = 1M;
        /// <summary>
        /// Whole words that count as a base product name when NomeBase is built; matching is
        /// case-sensitive.
        /// </summary>
        private static readonly string[] PRODUTOS_BASE = { "LUKSCLEAN", "LUKSGEL", "LUKSSEDA", "LUKSCOLOR" };

        /// <summary>
        /// Returns the serializer's result directly, so its enumeration and error behaviour are the
        /// serializer's.
        /// </summary>
        public IEnumerable<ISerializavel> Desserializar(string content)
        {
            var serializador = new SerializadorCSV<Lukscolor_SERIAL_CSV>();

            return serializador.Desserializar(content);
        }

        public IEnumerable<ITintometria> Processar(IEnumerable<ISerializavel> serializaveis)
        {
            IList<ITintometria> retorno = new List<ITintometria>();

            // The anonymous-type key compares both fields by value, so rows sharing a code but
            // differing in name become separate colors.
            var coresEncontradas = serializaveis.Cast<Lukscolor_SERIAL_CSV>().GroupBy(x => new { CodigoTinta = x.cor_id, NomeCor = x.nome_cor }).ToList();
            coresEncontradas.ForEach(cor =>
            {
                var nomesBases = cor.GroupBy(x => x.@base).ToList();
                nomesBases.ForEach(_base =>
                {
                    var codProdutos = _base.GroupBy(x => x.cod_produto).ToList();
                    codProdutos.ForEach(codProduto =>
                    {
                        var produtos = codProduto.GroupBy(x => x.produto).ToList();
                        produtos.ForEach(produto =>
                        {
                            var colecoes = produto.GroupBy(x => x.colecao).ToList();
                            colecoes.ForEach(colecao =>
                            {
                                var subColecoes = colecao.GroupBy(x => x.sub_colecao).ToList();
                                subColecoes.ForEach(subColecao =>
                                {
                                    List<Lukscolor_SERIAL_CSV> embalagens = subColecao.ToList();
                                    // A row of capacity at or below LIMITE_MAXIMO_QT is the quart,
                                    // one strictly between the limits is the gallon, and one at or
                                    // above LIMITE_MAXIMO_GL is the can. Only the first match per
                                    // size is used, and a null embalagem matches none.
                                    var quarto = embalagens.FirstOrDefault(x => x.embalagem <= TintometriaComum.LIMITE_MAXIMO_QT);
                                    var galao = embalagens.FirstOrDefault(x => x.embalagem < TintometriaComum.LIMITE_MAXIMO_GL && x.embalagem > TintometriaComum.LIMITE_MAXIMO_QT);
                                    var lata = embalagens.FirstOrDefault(x => x.embalagem >= TintometriaComum.LIMITE_MAXIMO_GL);
                                    // The colorant keys come from the group's first row, which
                                    // always exists because groups are never empty. The same keys
                                    // are then looked up in each chosen row, so every row is
                                    // expected to carry them.
                                    var coranteKeys = embalagens.FirstOrDefault().Corantes.Select(x => x.Key).ToList();
                                    // Amounts are parsed with the invariant culture, so a dot is
                                    // the decimal separator. A package size with no row leaves
                                    // that slot null.
                                    IList<ICoranteTintometrico> listaCorantes = (from key in coranteKeys
                                                                                 select new CoranteTintometrico
                                                                                 {
                                                                                     // The colorant is resolved from the key by its enum
                                                                                     // short name, and the raw key is kept alongside.
                                                                                     Corante = EnumExtension.GetEnumByShortName<CorantesLukscolor>(key),
                                                                                     NomeOriginalCoranteSerializado = key,
                                                                                     Quarto = quarto != null ? new EmbalagemCorante
                                                                                     {
                                                                                         Mililitro = decimal.Parse(quarto.Corantes[key], CultureInfo.InvariantCulture) * PULSO,
                                                                                         Capacidade = quarto.embalagem.Value,
                                                                                         Oncas = null
                                                                                     } : null,
                                                                                     Galao = galao != null ? new EmbalagemCorante
                                                                                     {
                                                                                         Mililitro = decimal.Parse(galao.Corantes[key], CultureInfo.InvariantCulture) * PULSO,
                                                                                         Capacidade = galao.embalagem.Value,
                                                                                         Oncas = null
                                                                                     } : null,
                                                                                     Lata = lata != null ? new EmbalagemCorante
                                                                                     {
                                                                                         Mililitro = decimal.Parse(lata.Corantes[key], CultureInfo.InvariantCulture) * PULSO,
                                                                                         Capacidade = lata.embalagem.Value,
                                                                                         Oncas = null
                                                                                     } : null
                                                                                 }).ToList<ICoranteTintometrico>();

                                    // MARCA_TINTA is appended so there is always a fallback word.
                                    // For example, "LUKSGEL FOSCO" yields "LUKSGEL ", while
                                    // "ACRILICO FOSCO" finds no listed word before the appended
                                    // one and yields "LUKSCOLOR ".
                                    var palavraBase = (produto.Key + " " + MARCA_TINTA)
                                    .Split(' ')
                                    .Where(prod => PRODUTOS_BASE.Contains(prod))
                                    .FirstOrDefault() + " ";

                                    // The base word is moved to the front, and its other
                                    // occurrences are cut out. "LUKSGEL FOSCO" gives "LUKSGEL
                                    // FOSCO", and "Acrilico & Fosco" gives "LUKSCOLOR ACRILICO E
                                    // FOSCO".
                                    string nomeBase = (palavraBase + produto.Key.Replace(palavraBase.Trim(), " ").Trim()).Trim().ToUpper().Replace("&", "E");

                                    // NomeBase joins the product-derived name and the base key
                                    // with an en dash. Ampersands become "E" in the color name,
                                    // product and collection.
                                    TintometriaComum novo = new TintometriaComum
                                    {
                                        MarcaTinta = MarcasTintas.Lukscolor,
                                        NomeCor = cor.Key.NomeCor.Replace("&", "E"),
                                        CodigoCor = cor.Key.CodigoTinta,
                                        NomeBase = $"{nomeBase} – {_base.Key}".ToUpper(),
                                        CodigoProduto = codProduto.Key,
                                        Produto = produto.Key.Replace("&", "E"),
                                        Colecao = colecao.Key.Replace("&", "E"),
                                        SubColecao = subColecao.Key,
                                        ListaCorantes = listaCorantes
                                    };

                                    // Records follow the order in which each key combination first
                                    // appears, because GroupBy keeps first-occurrence order.
                                    retorno.Add(novo);
                                });
                            });
                        });
                    });
                });
            });

            // The list is filled eagerly, so a parse or lookup failure surfaces while Processar
            // runs.
            return retorno;
        }
    }
}
