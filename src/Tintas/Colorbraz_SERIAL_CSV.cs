/*
 * Holds one row of the Colorbraz semicolon CSV. Its 26 properties follow the 26 header columns in
 * order. `MY_HEADER` is the key the reader uses to pick the Colorbraz processor. `Corantes` pairs
 * up to six tinter names with their amount text.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Serializador.Bases;

namespace LeitorTintometrico.Tintas
{
    internal class Colorbraz_SERIAL_CSV : ArquivoCSVSerializavel
    {
        /// <summary>
        /// Must equal the file's trimmed first line exactly. It differs from the Lukscolor header
        /// at `subcolecao` and the amount and volume column names.
        /// </summary>
        public const string MY_HEADER = "id_seq;cor_id;nome_cor;id_base;base;id_embalagem;embalagem;cod_produto;produto;subcolecao;sub_colecao;corante1;corante2;corante3;corante4;corante5;corante6;qtd1ml;qtd2ml;qtd3ml;qtd4ml;qtd5ml;qtd6ml;volume_finalml;preco_final;data_geracao";
        /// <summary>
        /// Builds a new dictionary on every read and skips blank tinter names, so positions
        /// collapse. For example, corante1 "AX", corante2 "" and corante3 "B" give {AX: qtd1ml, B:
        /// qtd3ml}. A name repeated in one row makes `Add` throw. Amounts stay unparsed text.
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
        /// <summary>
        /// `@` lets the keyword `base` name the column's property.
        /// </summary>
        public string @base { get; set; }
        public int id_embalagem { get; set; }
        /// <summary>
        /// Nullable so a blank cell can stay empty.
        /// </summary>
        public int? embalagem { get; set; }
        public string cod_produto { get; set; }
        public string produto { get; set; }
        public string subcolecao { get; set; }
        public string sub_colecao { get; set; }
        public string corante1 { get; set; }
        public string corante2 { get; set; }
        public string corante3 { get; set; }
        public string corante4 { get; set; }
        public string corante5 { get; set; }
        public string corante6 { get; set; }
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
