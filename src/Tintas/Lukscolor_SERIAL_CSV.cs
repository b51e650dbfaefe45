/*
 * Holds one row of the Lukscolor semicolon CSV. It has 26 properties in the same order as the 26
 * header columns. `MY_HEADER` is the reader's key for choosing the Lukscolor processor. `Corantes`
 * pairs up to six tinter names with their amount text.
 */
using System.Collections.Generic;
using Serializador.Bases;

namespace LeitorTintometrico.Tintas
{
    internal class Lukscolor_SERIAL_CSV : ArquivoCSVSerializavel
    {
        /// <summary>
        /// Amount and volume columns are written like `Qtd1(ML)` and `Volume_Final(ML)`, and the
        /// tenth column is `colecao`. These differences keep it distinct from the Colorbraz key.
        /// </summary>
        public const string MY_HEADER = "id_seq;cor_id;nome_cor;id_base;base;id_embalagem;embalagem;cod_produto;produto;colecao;sub_colecao;corante1;corante2;corante3;corante4;corante5;corante6;Qtd1(ML);Qtd2(ML);Qtd3(ML);Qtd4(ML);Qtd5(ML);Qtd6(ML);Volume_Final(ML);preco_final;data_geracao";
        /// <summary>
        /// Built on every read, with blank tinter names skipped so positions collapse. A repeated
        /// name in one row makes `Add` throw.
        /// </summary>
        public Dictionary<string, string> Corantes
        {
            get
            {
                var dic = new Dictionary<string, string>();
                if (!string.IsNullOrWhiteSpace(corante1))
                    dic.Add(corante1, qtd1ml);
                if (!string.IsNullOrWhiteSpace(corante2))
                    dic.Add(corante2, qtd2ml);
                if (!string.IsNullOrWhiteSpace(corante3))
                    dic.Add(corante3, qtd3ml);
                if (!string.IsNullOrWhiteSpace(corante4))
                    dic.Add(corante4, qtd4ml);
                if (!string.IsNullOrWhiteSpace(corante5))
                    dic.Add(corante5, qtd5ml);
                if (!string.IsNullOrWhiteSpace(corante6))
                    dic.Add(corante6, qtd6ml);

                return dic;
            }
        }
        public int id_seq { get; set; }
        public string cor_id { get; set; }
        public string nome_cor { get; set; }
        public int id_base { get; set; }
        public string @base { get; set; }
        public int id_embalagem { get; set; }
        public int? embalagem { get; set; }
        public string cod_produto { get; set; }
        public string produto { get; set; }
        /// <summary>
        /// Tenth column, where Colorbraz has `subcolecao`.
        /// </summary>
        public string colecao { get; set; }
        public string sub_colecao { get; set; }
        public string corante1 { get; set; }
        public string corante2 { get; set; }
        public string corante3 { get; set; }
        public string corante4 { get; set; }
        public string corante5 { get; set; }
        public string corante6 { get; set; }
        /// <summary>
        /// These six sit in the positions of the `Qtd1(ML)`…`Qtd6(ML)` columns.
        /// </summary>
        public string qtd1ml { get; set; }
        public string qtd2ml { get; set; }
        public string qtd3ml { get; set; }
        public string qtd4ml { get; set; }
        public string qtd5ml { get; set; }
        public string qtd6ml { get; set; }
        public decimal? volume_finalml { get; set; }
        public decimal? preco_final { get; set; }
        public string data_geracao { get; set; }
        /// <summary>
        /// Shows the color name.
        /// </summary>
        public override string ToString() => nome_cor;
    }
}
