/*
 * Reads a paint tinting CSV file and turns it into tinting records, picking a processor from the
 * file's first line. The dictionary maps each known header text to the processor for that layout,
 * and `EfetuarLeituraDoArquivo` detects the encoding, reads the whole text and looks up its
 * trimmed first line. A file whose first line is not a known header but splits into 29 semicolon
 * fields gets the Coral header prepended and goes to the Coral processor. Every path that produces
 * records calls `Desserializar` and then `Processar` on the same processor, passing the first
 * call's output to the second.
 */
using FileEncoding;
using LeitorTintometrico.Infraestructure;
using LeitorTintometrico.Tintometrias.Classes;
using LeitorTintometrico.Tintas;
using LeitorTintometrico.ProcessadorTintometrico.Classes;
using LeitorTintometrico.Tintometrias.Interfaces;
using Serializador;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ProcessadorTintometricoInterfaces = LeitorTintometrico.ProcessadorTintometrico.Interfaces;

namespace LeitorTintometrico
{
    public class LeituraTintometrica
    {
        /// <summary>
        /// Keys must equal the trimmed first line character for character, including any quotes and
        /// inner padding. The processor instances are created once per reader and reused on every
        /// call.
        /// </summary>
        private Dictionary<string, ProcessadorTintometricoInterfaces.IProcessadorTintometrico>
            dicProcessador = new Dictionary<string, ProcessadorTintometricoInterfaces.IProcessadorTintometrico>
            {
                { Maxvinil_SERIAL_CSV.MY_HEADER, new ProcessadorCSVMaxVinil() },
                { Lukscolor_SERIAL_CSV.MY_HEADER, new ProcessadorCSVLukscolor() },
                { Colorbraz_SERIAL_CSV.MY_HEADER, new ProcessadorCSVColorbraz() },
                { Coral_SERIAL_CSV.MY_HEADER, new ProcessadorCSVCoral() },
                { SherwinWilliams_SERIAL_CSV.MY_HEADER, new ProcessadorCSVSherwinWilliams() },
            };
        public IEnumerable<ITintometria> EfetuarLeituraDoArquivo(string caminhoArquivo)
        {
            // A missing path gives an empty sequence rather than an exception.
            if (!File.Exists(caminhoArquivo))
                return Enumerable.Empty<ITintometria>();

            // `Encoding.Default` is the fallback when the detector returns null.
            var encoding = TextFileEncodingDetector.DetectTextFileEncoding(caminhoArquivo) ?? Encoding.Default;
            var content = File.ReadAllText(caminhoArquivo, encoding);

            // `Trim` also strips the `\r` left by Windows line endings after splitting on `\n`. An
            // empty file yields an empty header, which counts as one field and returns empty.
            var header = content.Split('\n').FirstOrDefault()?.Trim();
            ProcessadorTintometricoInterfaces.IProcessadorTintometrico processadorTintometrico;

            if (!dicProcessador.ContainsKey(header))
            {
                // tenta ler o arquivo, caso seja o arquivo da CORAL, ou adiciona o 'cabeçalho' nele.
                var qtCampos = header.Split(';').Count();
                // The Coral header has 28 column names and ends with `;`, so it splits into 29
                // parts; a headerless Coral data row splits the same way.
                if (qtCampos == 29) // Coral não tem o cabeçalho
                {
                    // The header is put back so the serializer sees the column layout
                    // `Coral_SERIAL_CSV` expects.
                    content = Coral_SERIAL_CSV.MY_HEADER + System.Environment.NewLine + content;
                    processadorTintometrico = new ProcessadorCSVCoral();
                }
                else
                    return Enumerable.Empty<ITintometria>();
            }
            else
                processadorTintometrico = dicProcessador[header];

            var serializaveis = processadorTintometrico.Desserializar(content);
            return processadorTintometrico.Processar(serializaveis);
        }
    }
}
