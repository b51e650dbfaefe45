/*
 * Exposes Converter.toSemAcento from Auxiliar as an extension method on string.
 */
using Auxiliar;

namespace LeitorTintometrico.Infraestructure
{
    public static class StringExtensions
    {
        public static string RemoverAcentuacao(this string texto) => Converter.toSemAcento(texto);
    }
}
