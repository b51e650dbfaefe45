/*
 * Writes brand-specific CSV text to a temporary file, reads it back through LeituraTintometrica
 * and checks the formulas that come out. Each brand is expected to be recognized from its header
 * or row layout. The tests pin how rows group into one formula per color, product and base, and
 * how package rows fill the quart, gallon or can slot. They also pin how dye codes map to enum
 * members and how names are normalized.
 */
using LeitorTintometrico;
using LeitorTintometrico.Tintometrias.Interfaces;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using static LeitorTintometrico.Infraestructure.Enums;

namespace LeitorTintometrico.Tests
{
    public class LeituraTintometricaTests
    {
        /// <summary>
        /// Maxvinil header with every name quoted; the Sherwin Williams test uses this header with
        /// a MSG_AVISO column added after NOME_COR.
        /// </summary>
        private const string CABECALHO_MAXVINIL = "\"COLECAO\";\"COD_COR\";\"NOME_COR\";\"PRODUTO\";\"BASE\";\"EMBALAGEM\";\"CAPACIDADE\";\"CORANTE\";\"ONCAS\";\"MLS\"";
        /// <summary>
        /// Lukscolor layout of 26 columns; the Colorbraz test keeps the order but uses subcolecao
        /// in place of colecao and qtdNml names.
        /// </summary>
        private const string CABECALHO_LUKSCOLOR = "id_seq;cor_id;nome_cor;id_base;base;id_embalagem;embalagem;cod_produto;produto;colecao;sub_colecao;corante1;corante2;corante3;corante4;corante5;corante6;Qtd1(ML);Qtd2(ML);Qtd3(ML);Qtd4(ML);Qtd5(ML);Qtd6(ML);Volume_Final(ML);preco_final;data_geracao";
        /// <summary>
        /// Fixed-width, space-padded names and a trailing ';' give 29 fields; Coral below pads its
        /// values to the same widths.
        /// </summary>
        private const string CABECALHO_CORAL = "RecordId ;ColorId                       ;Notation                                          ;Base      ;Can       ;Product                                           ;Tinter1  ;Tinter2  ;Tinter3  ;Tinter4  ;Tinter5  ;shot1       ;shot2       ;shot3       ;shot4       ;shot5       ;Source File         ;Palette                                                                                                                                               ;FinalVolume ;Price       ;GenerDate ;Cost        ;G;ColorName                                         ;IdProdBase;IdBase    ;TColor              ;Notes                                                                                                                                                                                                                                                          ;";

        /// <summary>
        /// ToList runs the whole read before finally deletes the file, so a lazily evaluated result
        /// cannot meet a missing file. With no encoding given, the text is written as UTF-8 without
        /// a byte order mark.
        /// </summary>
        private static List<ITintometria> Ler(string conteudo, Encoding encoding = null)
        {
            var caminho = Path.GetTempFileName();
            File.WriteAllText(caminho, conteudo, encoding ?? new UTF8Encoding(false));
            try
            {
                return new LeituraTintometrica().EfetuarLeituraDoArquivo(caminho).ToList();
            }
            finally
            {
                File.Delete(caminho);
            }
        }

        /// <summary>
        /// The terminator also follows the last line: lines a and b with "\n" give a, newline, b,
        /// newline.
        /// </summary>
        private static string Linhas(string fimDeLinha, params string[] linhas) => string.Join(fimDeLinha, linhas) + fimDeLinha;

        /// <summary>
        /// The first four rows share color MX100, product Fosco and base A, so they are expected to
        /// form one formula; the fifth has base B and forms a second. BL appears at 900, 3600 and
        /// 18000, and WH appears only at 900.
        /// </summary>
        private static string Maxvinil(string fimDeLinha = "\n") => Linhas(fimDeLinha, CABECALHO_MAXVINIL,
            "\"Clássicas\";\"MX100\";\"Azul & Mar\";\"Fosco\";\"A\";\"LITRO\";900;\"BL\";\"1Y2\";1.5",
            "\"Clássicas\";\"MX100\";\"Azul & Mar\";\"Fosco\";\"A\";\"GALÃO\";3600;\"BL\";\"5Y\";6",
            "\"Clássicas\";\"MX100\";\"Azul & Mar\";\"Fosco\";\"A\";\"LATA\";18000;\"BL\";\"25Y\";30",
            "\"Clássicas\";\"MX100\";\"Azul & Mar\";\"Fosco\";\"A\";\"LITRO\";900;\"WH\";\"0Y1\";0.25",
            "\"Clássicas\";\"MX100\";\"Azul & Mar\";\"Fosco\";\"B\";\"LITRO\";900;\"BK\";\"0Y2\";0.5");

        /// <summary>
        /// Builds one row matching CABECALHO_CORAL: dye B in Tinter1 with shotB, dye N in Tinter2
        /// with shotN, the package size in Can and the note in Notes.
        /// </summary>
        private static string Coral(int can, string shotB, string shotN, string notas, string notation = "10YY 55/123", string colorName = "Amarelo & Sol") =>
            string.Join(";", new[] { "1        ", "C7                            ", notation.PadRight(50), "Accent    ", can.ToString().PadRight(10),
                "Decora & Seda".PadRight(50), "B        ", "N        ", "", "", "", shotB.PadRight(12), shotN.PadRight(12), "", "", "",
                "src.txt", "Palette", "1.0", "", "", "", "G", colorName.PadRight(50), "", "", "", notas, "" });

        /// <summary>
        /// Rows at 900, 3600 and 18000 share one color and are expected to form one formula. The
        /// fourth row has empty Notation and ColorName and forms a second. With comCabecalho false
        /// the header is skipped.
        /// </summary>
        private static string ArquivoCoral(bool comCabecalho) => Linhas("\r\n", new[] {
                CABECALHO_CORAL,
                Coral(900, "2.5", "1", "  Agite bem  "),
                Coral(3600, "10", "4", "Nota galao"),
                Coral(18000, "50", "20", " Lata "),
                Coral(900, "3", "2", "", notation: "", colorName: "")
            }.Skip(comCabecalho ? 0 : 1).ToArray());

        /// <summary>
        /// Joins the fields and each dye with its three packages into one string, using the
        /// packages' ToString, so two whole readings can be compared with Assert.Equal.
        /// </summary>
        private static string Resumo(ITintometria t) =>
            $"{t.MarcaTinta}|{t.CodigoCor}|{t.NomeCor}|{t.NomeBase}|{t.Produto}|{t.AnotacoesQuarto}|{t.AnotacoesGalao}|{t.AnotacoesLata}|" +
            string.Join("|", t.ListaCorantes.Select(c => $"{c.Corante}:{c.Quarto}:{c.Galao}:{c.Lata}"));

        [Fact]
        public void Maxvinil_UmaFormulaPorCorColecaoProdutoEBase()
        {
            var formulas = Ler(Maxvinil());

            Assert.Equal(2, formulas.Count);
            var a = formulas[0];
            Assert.Equal(MarcasTintas.Maxvinil, a.MarcaTinta);
            Assert.Equal("MX100", a.CodigoCor);
            // & becomes E and the text is upper-cased; unlike the Sherwin Williams case, the
            // collection keeps its accent.
            Assert.Equal("AZUL E MAR", a.NomeCor);
            Assert.Equal("CLÁSSICAS", a.Colecao);
            // Expected as brand, ACRILICO, product, then an en dash and BASE with the base letter.
            Assert.Equal("MAXVINIL ACRILICO FOSCO – BASE A", a.NomeBase);
            Assert.Equal("MAXVINIL ACRILICO FOSCO – BASE B", formulas[1].NomeBase);

            var bl = a.ListaCorantes.First();
            Assert.Equal(CorantesMaxvinil.BL, bl.Corante);
            // Ounces stay as raw text, and MLS 1.5 is read with a dot as the decimal point.
            Assert.Equal((900m, 1.5m, "1Y2"), (bl.Quarto.Capacidade, bl.Quarto.Mililitro, bl.Quarto.Oncas));
            Assert.Equal((3600m, 6m, "5Y"), (bl.Galao.Capacidade, bl.Galao.Mililitro, bl.Galao.Oncas));
            Assert.Equal((18000m, 30m, "25Y"), (bl.Lata.Capacidade, bl.Lata.Mililitro, bl.Lata.Oncas));
            var wh = a.ListaCorantes.Last();
            Assert.Equal(CorantesMaxvinil.WH, wh.Corante);
            // WH has only the 900 row, so its gallon and can slots stay null.
            Assert.Null(wh.Galao);
            Assert.Null(wh.Lata);

            // Labels that carry liter amounts, with the gallon row first, are still expected to
            // put 900 in Quarto and 3600 in Galao.
            var litros = Ler(Linhas("\n", CABECALHO_MAXVINIL,
                "\"C\";\"MX1\";\"Azul\";\"Fosco\";\"A\";\"GALÃO 3,6 LITROS\";3600;\"BL\";\"5Y\";6",
                "\"C\";\"MX1\";\"Azul\";\"Fosco\";\"A\";\"0,9 LITRO\";900;\"BL\";\"1Y2\";1.5"))[0].ListaCorantes.Single();
            Assert.Equal((900m, 3600m), (litros.Quarto.Capacidade, litros.Galao.Capacidade));
        }

        [Fact]
        public void SherwinWilliams_CorantesPorNomeCurtoLataENotas()
        {
            // Dyes are given by short name here, and the 14LTS. row of 14000 is expected in the
            // can slot.
            var formulas = Ler(Linhas("\r\n",
                "\"COLECAO\";\"COD_COR\";\"NOME_COR\";\"MSG_AVISO\";\"PRODUTO\";\"BASE\";\"EMBALAGEM\";\"CAPACIDADE\";\"CORANTE\";\"ONCAS\";\"MLS\"",
                "\"Ação\";\"SW6001\";\"\";\"Agitar\";\"Látex\";\"Deep\";\"QUARTO\";900;\"RED COLOR\";\"1\";2.5",
                "\"Ação\";\"SW6001\";\"\";\"Mexer\";\"Látex\";\"Deep\";\"14LTS.\";14000;\"RED COLOR\";\"20\";35",
                "\"Ação\";\"SW6001\";\"\";\"Aviso quarto\";\"Látex\";\"Deep\";\"QUARTO\";900;\"GREENCOLOR\";\"2\";3",
                "\"Ação\";\"SW6001\";\"\";\"Aviso galao\";\"Látex\";\"Deep\";\"GALAO\";3600;\"GREENCOLOR\";\"4\";10",
                "\"Ação\";\"SW7000\";\"Névoa\";\"\";\"Látex\";\"Deep\";\"QUARTO\";900;\"BLACK\";\"1\";1"));

            Assert.Equal(2, formulas.Count);
            var semNome = formulas[0];
            Assert.Equal(MarcasTintas.SherwinWilliams, semNome.MarcaTinta);
            // NOME_COR is empty, so the color code is expected as the name.
            Assert.Equal("SW6001", semNome.NomeCor);
            // Here accents are removed: Ação gives ACAO.
            Assert.Equal("ACAO", semNome.Colecao);
            Assert.Equal("SW LATEX – BASE DEEP", semNome.NomeBase);
            // Each package takes the note of a row of its size; for the quart, the later
            // GREENCOLOR row's text is expected over Agitar.
            Assert.Equal(("Aviso quarto", "Aviso galao", "Mexer"), (semNome.AnotacoesQuarto, semNome.AnotacoesGalao, semNome.AnotacoesLata));

            var red = semNome.ListaCorantes.First();
            Assert.Equal(CorantesSherwinWilliams.Red, red.Corante);
            Assert.Equal((14000m, 35m, "20"), (red.Lata.Capacidade, red.Lata.Mililitro, red.Lata.Oncas));
            // RED has no 3600 row, so its gallon slot is null.
            Assert.Null(red.Galao);
            Assert.Equal(CorantesSherwinWilliams.Green, semNome.ListaCorantes.Last().Corante);
            Assert.Equal("NEVOA", formulas[1].NomeCor);
        }

        [Fact]
        public void Lukscolor_FaixasDeEmbalagemEPalavraBase()
        {
            // Sizes 2000, 3600 and 10000 are expected to fill quart, gallon and can. The product
            // is expected with LUKSGEL moved to the front, upper-cased, and & written as E.
            var formulas = Ler(Linhas("\n", CABECALHO_LUKSCOLOR,
                "1;L10;Rosa & Cia;1;P;1;2000;P01;fosco & liso LUKSGEL;Cores & Tons;Sub;CLS101;CLS110;;;;;1.5;0.5;;;;;2000;10.5;2026-01-01",
                "2;L10;Rosa & Cia;1;P;2;3600;P01;fosco & liso LUKSGEL;Cores & Tons;Sub;CLS101;CLS110;;;;;6;2;;;;;3600;;2026-01-01",
                "3;L10;Rosa & Cia;1;P;3;10000;P01;fosco & liso LUKSGEL;Cores & Tons;Sub;CLS101;CLS110;;;;;30;10;;;;;10000;;2026-01-01"));

            var f = Assert.Single(formulas);
            Assert.Equal(MarcasTintas.Lukscolor, f.MarcaTinta);
            Assert.Equal(("L10", "Rosa E Cia", "Cores E Tons", "Sub", "P01"), (f.CodigoCor, f.NomeCor, f.Colecao, f.SubColecao, f.CodigoProduto));
            Assert.Equal("LUKSGEL FOSCO E LISO – P", f.NomeBase);
            var c = f.ListaCorantes.Last();
            Assert.Equal(CorantesLukscolor.CLS110, c.Corante);
            Assert.Equal((2000m, 0.5m), (c.Quarto.Capacidade, c.Quarto.Mililitro));
            Assert.Equal((3600m, 2m), (c.Galao.Capacidade, c.Galao.Mililitro));
            Assert.Equal((10000m, 10m), (c.Lata.Capacidade, c.Lata.Mililitro));
        }

        [Fact]
        public void Colorbraz_CorantesPorDigitoENomeBase()
        {
            // Dyes are digits: 1 is expected as AM, 9 as VMX and 5 as PTO. The two P9 rows merge,
            // so four rows give three formulas.
            var formulas = Ler(Linhas("\n",
                "id_seq;cor_id;nome_cor;id_base;base;id_embalagem;embalagem;cod_produto;produto;subcolecao;sub_colecao;corante1;corante2;corante3;corante4;corante5;corante6;qtd1ml;qtd2ml;qtd3ml;qtd4ml;qtd5ml;qtd6ml;volume_finalml;preco_final;data_geracao",
                "1;C20;Verde & Mar;1;T;1;900;P9;ULTRAMAIS COLORBRAZ;Fachadas;Premium;1;9;;;;;1.25;0.5;;;;;900;;2026-01-01",
                "2;C20;Verde & Mar;1;T;2;3600;P9;ULTRAMAIS COLORBRAZ;Fachadas;Premium;1;9;;;;;5;2;;;;;3600;;2026-01-01",
                "3;C20;Verde & Mar;1;T;1;900;P8;PISO;Fachadas;Premium;5;;;;;;1;;;;;;900;;2026-01-01",
                "4;C20;Verde & Mar;1;T;1;900;P7;PREMIUM ECOTEX;Fachadas;Premium;7;;;;;;1;;;;;;900;;2026-01-01"));

            Assert.Equal(3, formulas.Count);
            var f = formulas[0];
            Assert.Equal(MarcasTintas.Colorbraz, f.MarcaTinta);
            Assert.Equal(("C20", "Verde E Mar", "Fachadas", "Premium"), (f.CodigoCor, f.NomeCor, f.Colecao, f.SubColecao));
            // Each product maps to its own base name: ULTRAMAIS COLORBRAZ to ECOTEX ULTRAMAIS,
            // PISO to COLORBRAZ PISO, and PREMIUM ECOTEX to ECOTEX PREMIUM.
            Assert.Equal("ECOTEX ULTRAMAIS – T", f.NomeBase);
            Assert.Equal(new[] { CorantesColorbraz.AM, CorantesColorbraz.VMX }, f.ListaCorantes.Select(c => (CorantesColorbraz)c.Corante));
            var vmx = f.ListaCorantes.Last();
            Assert.Equal((900m, 0.5m, 3600m, 2m), (vmx.Quarto.Capacidade, vmx.Quarto.Mililitro, vmx.Galao.Capacidade, vmx.Galao.Mililitro));
            Assert.Null(vmx.Lata);
            Assert.Equal("COLORBRAZ PISO – T", formulas[1].NomeBase);
            Assert.Equal(CorantesColorbraz.PTO, formulas[1].ListaCorantes.Single().Corante);
            Assert.Equal("ECOTEX PREMIUM – T", formulas[2].NomeBase);
        }

        [Fact]
        public void Coral_ComCabecalho()
        {
            var formulas = Ler(ArquivoCoral(true));

            Assert.Equal(2, formulas.Count);
            var f = formulas[0];
            Assert.Equal(MarcasTintas.Coral, f.MarcaTinta);
            // Notation becomes the color code, and in ColorName and Product the & is replaced by
            // E.
            Assert.Equal(("10YY 55/123", "Amarelo E Sol", "Decora E Seda"), (f.CodigoCor, f.NomeCor, f.Produto));
            Assert.Equal("CORAL DECORA E SEDA – ACCENT", f.NomeBase);
            // The padding around each note is trimmed.
            Assert.Equal(("Agite bem", "Nota galao", "Lata"), (f.AnotacoesQuarto, f.AnotacoesGalao, f.AnotacoesLata));
            var b = f.ListaCorantes.First();
            // Tinter letters B and N are expected as B1 and N7.
            Assert.Equal(CorantesCoral.B1, b.Corante);
            Assert.Equal((900m, 2.5m), (b.Quarto.Capacidade, b.Quarto.Mililitro));
            Assert.Equal((3600m, 10m), (b.Galao.Capacidade, b.Galao.Mililitro));
            Assert.Equal((18000m, 50m), (b.Lata.Capacidade, b.Lata.Mililitro));
            Assert.Equal(CorantesCoral.N7, f.ListaCorantes.Last().Corante);
            // With Notation and ColorName empty, ColorId C7 is expected for both code and name.
            Assert.Equal(("C7", "C7"), (formulas[1].CodigoCor, formulas[1].NomeCor));
        }

        [Fact]
        public void Coral_SemCabecalho_DaAsMesmasFormulas()
        {
            // A Coral file without its header line must still be recognized.
            var semCabecalho = Ler(ArquivoCoral(false)).Select(Resumo);

            Assert.Equal(Ler(ArquivoCoral(true)).Select(Resumo), semCabecalho);
            // Guards against both readings being empty, which would also compare equal.
            Assert.Equal(2, semCabecalho.Count());
        }

        [Fact]
        public void DecimaisComPonto_SobCulturaPtBr()
        {
            // pt-BR uses a comma as the decimal separator, so rerunning these tests shows that
            // amounts like 1.5 do not depend on culture. The finally block restores the culture
            // for later tests.
            var cultura = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                Coral_ComCabecalho();
                Lukscolor_FaixasDeEmbalagemEPalavraBase();
                Colorbraz_CorantesPorDigitoENomeBase();
                Maxvinil_UmaFormulaPorCorColecaoProdutoEBase();
            }
            finally
            {
                CultureInfo.CurrentCulture = cultura;
            }
        }

        [Fact]
        public void ArquivoInexistenteOuSemFormato_DaVazio()
        {
            // A path that does not exist and a header that fits no brand are both expected to give
            // an empty result, not an exception.
            Assert.Empty(new LeituraTintometrica().EfetuarLeituraDoArquivo(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())));
            Assert.Empty(Ler("a;b;c\n1;2;3\n"));
        }

        [Theory]
        [InlineData(true, "\n")]
        [InlineData(false, "\r\n")]
        public void BomEFimDeLinha_SaoReconhecidos(bool comBom, string fimDeLinha)
        {
            // One case has a byte order mark with LF endings and the other has none with CRLF; the
            // accented collection shows the text was decoded right.
            var f = Ler(Maxvinil(fimDeLinha), new UTF8Encoding(comBom))[0];

            Assert.Equal("CLÁSSICAS", f.Colecao);
            Assert.Equal(6m, f.ListaCorantes.First().Galao.Mililitro);
            Assert.Equal(30m, f.ListaCorantes.First().Lata.Mililitro);
        }

        [Fact]
        public void SoAPrimeiraLinhaDaFaixaEUsada()
        {
            // Rows at 900 and 1000 are expected to fall in the same quart range, and only the
            // first row of that range is kept.
            var f = Assert.Single(Ler(Linhas("\r\n", CABECALHO_CORAL, Coral(900, "2.5", "1", "Primeira"), Coral(1000, "9", "9", "Segunda"))));

            Assert.Equal("Primeira", f.AnotacoesQuarto);
            Assert.Equal((900m, 2.5m), (f.ListaCorantes.First().Quarto.Capacidade, f.ListaCorantes.First().Quarto.Mililitro));
        }

        [Fact]
        public void CoranteDesconhecido_DaDefault()
        {
            var c = Ler(Linhas("\n", CABECALHO_LUKSCOLOR,
                "1;L10;Rosa;1;P;1;900;P01;LUKSGEL;Cores;Sub;CLS999;;;;;;1.5;;;;;;900;;2026-01-01"))[0].ListaCorantes.Single();

            // An unknown dye code gives DEFAULT, while the raw code stays in
            // NomeOriginalCoranteSerializado.
            Assert.Equal(CorantesLukscolor.DEFAULT, c.Corante);
            Assert.Equal("CLS999", c.NomeOriginalCoranteSerializado);
        }
    }
}
