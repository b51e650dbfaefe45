/*
 * Converts Coral CSV rows into one `TintometriaComum` per color, base and product. `Desserializar`
 * parses the text into `Coral_SERIAL_CSV` rows. `Processar` groups those rows by color code and
 * name, then by `Base`, then by `Product`. It places each product's rows into quart, gallon and
 * can slots by comparing `Can` with the `TintometriaComum` limits. The colorant list comes from
 * the group's first row, and each slot's amounts come from that slot's own row. `Processar` casts
 * its input to `Coral_SERIAL_CSV`, so it needs rows from `Desserializar`.
 */
using Auxiliar;
using LeitorTintometrico.Infraestructure;
using static LeitorTintometrico.Infraestructure.Enums;
using LeitorTintometrico.Tintas;
using LeitorTintometrico.Tintometrias.Classes;
using LeitorTintometrico.Tintometrias.Interfaces;
using LeitorTintometrico.ProcessadorTintometrico.Interfaces;
using Serializador;
using Serializador.Base;
using Serializador.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace LeitorTintometrico.ProcessadorTintometrico.Classes
{
    internal class ProcessadorCSVCoral : IProcessadorTintometrico
    {
        private static readonly string[] PRODUTOS_BASE = new string[]
        {

        };

        /// <summary>
        /// Each parsed shot value is multiplied by this; with 1 the number read is stored unchanged
        /// as `Mililitro`.
        /// </summary>
        public static readonly decimal PULSO = 1;

        /// <summary>
        /// Prefixed to the product name when `NomeBase` is built.
        /// </summary>
        private const string MARCA_TINTA = "CORAL";

        public IEnumerable<ISerializavel> Desserializar(string content) =>
            new SerializadorCSV<Coral_SERIAL_CSV>().Desserializar(content);
        public IEnumerable<ITintometria> Processar(IEnumerable<ISerializavel> serializaveis)
        {
            var retorno = Enumerable.Empty<ITintometria>().ToList();

            // The anonymous-type key compares code and name by value, so rows sharing both fall
            // into one color.
            var listaCores = serializaveis.Cast<Coral_SERIAL_CSV>()
                        .GroupBy(x => new { CodigoTinta = x.CodigoCor, x.NomeCor }).ToList();

            listaCores.ForEach(cor =>
            {
                var listaBase = cor.GroupBy(x => x.Base).ToList();
                listaBase.ForEach(@base =>
                {
                    var listaProdutos = @base.GroupBy(x => x.Product).ToList();
                    listaProdutos.ForEach(produto =>
                    {
                        var embalagens = produto.ToList();
                        // Slots by capacity: `Can` ≤ 2000 is quart, 2000 < `Can` < 10000 is
                        // gallon, `Can` ≥ 10000 is can. For example, 2000 goes to quart, 3600 to
                        // gallon and 10000 to can. Only the first row in each range is used, and a
                        // slot with no row stays null.
                        var quarto = embalagens.FirstOrDefault(x => x.Can <= TintometriaComum.LIMITE_MAXIMO_QT);
                        var galao = embalagens.FirstOrDefault(x => x.Can < TintometriaComum.LIMITE_MAXIMO_GL && x.Can > TintometriaComum.LIMITE_MAXIMO_QT);
                        var lata = embalagens.FirstOrDefault(x => x.Can >= TintometriaComum.LIMITE_MAXIMO_GL);

                        // Notes are null for empty slots.
                        var anotacoesQuarto = quarto?.Notes.Trim();
                        var anotacoesGalao = galao?.Notes.Trim();
                        var anotacoesLata = lata?.Notes.Trim();

                        // Names come from the first row only, so every row in the group must list
                        // the same tinters; the slot indexers below throw `KeyNotFoundException`
                        // for a name a slot's row lacks.
                        var corantesSerializados =
                            embalagens.FirstOrDefault().Corantes.Select(x => x.Key).ToList();

                        IList<ICoranteTintometrico> corantes = new List<ICoranteTintometrico>();
                        foreach (var corante in corantesSerializados)
                        {
                            // The raw tinter name is kept beside the mapped enum. Amounts parse
                            // with invariant culture, using `.` as the decimal point; empty text
                            // throws.
                            corantes.Add(new CoranteTintometrico
                            {
                                Corante = EnumExtension.GetEnumByShortName<CorantesCoral>(corante),
                                NomeOriginalCoranteSerializado = corante,
                                Quarto = quarto == null ? null : new EmbalagemCorante
                                {
                                    Mililitro = decimal.Parse(quarto.Corantes[corante], CultureInfo.InvariantCulture) * PULSO,
                                    Capacidade = quarto.Can,
                                    Oncas = null
                                },
                                Galao = galao == null ? null : new EmbalagemCorante
                                {
                                    Mililitro = decimal.Parse(galao.Corantes[corante], CultureInfo.InvariantCulture) * PULSO,
                                    Capacidade = galao.Can,
                                    Oncas = null
                                },
                                Lata = lata == null ? null : new EmbalagemCorante
                                {
                                    Mililitro = decimal.Parse(lata.Corantes[corante], CultureInfo.InvariantCulture) * PULSO,
                                    Capacidade = lata.Can,
                                    Oncas = null
                                },
                            });
                        }
                        // For product " Acrilico " and base "A", this gives `NomeBase` "CORAL
                        // ACRILICO – A".
                        var productName = $"{MARCA_TINTA} {produto.Key.Trim()}"
                            .Replace("&", "E");
                        // Color name and product swap `&` for `E` like the product name, while the
                        // color code is only trimmed.
                        var tintometria = new TintometriaComum
                        {
                            MarcaTinta = MarcasTintas.Coral,
                            NomeCor = cor.Key.NomeCor.Trim().Replace("&", "E"),
                            CodigoCor = cor.Key.CodigoTinta.Trim(),
                            NomeBase = $"{productName} {TintometriaComum.CARACTERE_SEPARADOR} {@base.Key.Trim()}".ToUpper(),
                            Produto = produto.Key.Trim().Replace("&", "E"),
                            ListaCorantes = corantes,
                            AnotacoesQuarto = anotacoesQuarto,
                            AnotacoesGalao = anotacoesGalao,
                            AnotacoesLata = anotacoesLata,
                        };

                        retorno.Add(tintometria);
                    });
                });
            });

            // A materialized list, empty when there are no rows.
            return retorno;
        }
    }
}
