/*
 * Passes the first command-line argument as the file path to LeituraTintometrica, or null when no
 * argument is given, and materializes the result. It then prints the number of formulas read and,
 * for each formula, its header fields and its three notes. Under those it prints one line per dye
 * with that dye's quart, gallon and can amounts.
 */
using LeitorTintometrico;
using System;
using System.Linq;

namespace Example
{
    /// <summary>
    /// Reads the formula file named on the command line and prints what was read.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            var tintometrias = new LeituraTintometrica().EfetuarLeituraDoArquivo(args.FirstOrDefault()).ToList();
            Console.WriteLine($"{tintometrias.Count} formulas");

            foreach (var t in tintometrias)
            {
                Console.WriteLine($"{t.MarcaTinta} | {t.CodigoCor} | {t.NomeCor} | {t.NomeBase} | {t.Produto} | {t.Colecao} | {t.SubColecao}");
                Console.WriteLine($"  Anotacoes: {t.AnotacoesQuarto} | {t.AnotacoesGalao} | {t.AnotacoesLata}");
                foreach (var c in t.ListaCorantes)
                    Console.WriteLine($"  {c.NomeOriginalCoranteSerializado} -> {c.Corante} ({c.NomeCorante}); " +
                        $"Quarto: {Descrever(c.Quarto)}; Galao: {Descrever(c.Galao)}; Lata: {Descrever(c.Lata)}");
            }
        }

        /// <summary>
        /// Prints "-" for a missing package and appends the ounces text only when Oncas is not
        /// null.
        /// </summary>
        static string Descrever(LeitorTintometrico.Tintometrias.Interfaces.IEmbalagemCorante embalagem) =>
            embalagem is null ? "-" : embalagem.Oncas is null ? embalagem.ToString() : $"{embalagem} - Oncas: {embalagem.Oncas}";
    }
}
