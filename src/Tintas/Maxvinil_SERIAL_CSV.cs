/*
 * Holds one Maxvinil CSV row, which carries a single colorant (`CORANTE`) with ounce text and a
 * millilitre amount, rather than several tinters per row.
 */
using Serializador.Bases;

namespace LeitorTintometrico.Tintas
{
    internal class Maxvinil_SERIAL_CSV : ArquivoCSVSerializavel
    {
        /// <summary>
        /// Each column name is quoted, so the lookup key includes the double quotes.
        /// </summary>
        public const string MY_HEADER = "\"COLECAO\";\"COD_COR\";\"NOME_COR\";\"PRODUTO\";\"BASE\";\"EMBALAGEM\";\"CAPACIDADE\";\"CORANTE\";\"ONCAS\";\"MLS\"";
        public string COLECAO { get; set; }
        public string COD_COR { get; set; }
        public string NOME_COR { get; set; }
        public string PRODUTO { get; set; }
        public string BASE { get; set; }
        public string EMBALAGEM { get; set; }
        public int? CAPACIDADE { get; set; }
        public string CORANTE { get; set; }
        public string ONCAS { get; set; }
        public decimal? MLS { get; set; }
        public override string ToString() => NOME_COR;
    }
}
