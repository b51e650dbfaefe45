// Stand-in for the maker's library FileEncoding, which is not available: hands the detection on
// to the UTF.Unknown package.
using System.Text;
using UtfUnknown;

namespace FileEncoding
{
    public static class TextFileEncodingDetector
    {
        /// <summary>
        /// Null when the encoding cannot be told.
        /// </summary>
        public static Encoding DetectTextFileEncoding(string path) =>
            CharsetDetector.DetectFromFile(path).Detected?.Encoding;
    }
}
