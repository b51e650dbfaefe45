// Stand-in for the maker's library Auxiliar, which is not available: only the member that
// LeitorTintometrico calls.
using System.Globalization;
using System.Linq;
using System.Text;

namespace Auxiliar
{
    public static class Converter
    {
        /// <summary>
        /// Drops the accents: decomposes the text, leaves out the non-spacing marks and composes it
        /// again.
        /// </summary>
        public static string toSemAcento(string texto) =>
            new string(texto.Normalize(NormalizationForm.FormD)
                .Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                .ToArray())
            .Normalize(NormalizationForm.FormC);
    }
}
