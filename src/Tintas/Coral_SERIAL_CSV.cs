/*
 * Holds one row of the Coral CSV. Its 29 properties line up in order with the 29 fields of
 * `MY_HEADER`. The reader uses that header both as a lookup key and as the text it prepends to
 * headerless Coral files. `Corantes` pairs up to five tinter names with their shot text.
 * `CodigoCor` and `NomeCor` give fallback values that `ProcessadorCSVCoral` uses as grouping keys.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Serializador.Bases;

namespace LeitorTintometrico.Tintas
{
    internal class Coral_SERIAL_CSV : ArquivoCSVSerializavel
    {
        /// <summary>
        /// The padding spaces are part of the text and must match exactly. The trailing `;` creates
        /// an empty 29th field.
        /// </summary>
        public const string MY_HEADER = "RecordId ;ColorId                       ;Notation                                          ;Base      ;Can       ;Product                                           ;Tinter1  ;Tinter2  ;Tinter3  ;Tinter4  ;Tinter5  ;shot1       ;shot2       ;shot3       ;shot4       ;shot5       ;Source File         ;Palette                                                                                                                                               ;FinalVolume ;Price       ;GenerDate ;Cost        ;G;ColorName                                         ;IdProdBase;IdBase    ;TColor              ;Notes                                                                                                                                                                                                                                                          ;";
        /// <summary>
        /// Built anew on each read, with blank tinter names skipped and slot positions lost. A name
        /// repeated within a row makes `Add` throw. Shot values stay text until the processor
        /// parses them.
        /// </summary>
        public Dictionary<string, string> Corantes
        {
            get
            {
                var dic = new Dictionary<string, string>();
                if (!string.IsNullOrWhiteSpace(Tinter1))
                    dic.Add(Tinter1, shot1);
                if (!string.IsNullOrWhiteSpace(Tinter2))
                    dic.Add(Tinter2, shot2);
                if (!string.IsNullOrWhiteSpace(Tinter3))
                    dic.Add(Tinter3, shot3);
                if (!string.IsNullOrWhiteSpace(Tinter4))
                    dic.Add(Tinter4, shot4);
                if (!string.IsNullOrWhiteSpace(Tinter5))
                    dic.Add(Tinter5, shot5);

                return dic;
            }
        }
        /// <summary>
        /// Uses `Notation` unless it is blank. For example, `Notation` "" with `ColorId` "123"
        /// gives "123".
        /// </summary>
        public string CodigoCor => string.IsNullOrWhiteSpace(Notation)
                ? ColorId : Notation;
        /// <summary>
        /// Falls back to `CodigoCor`, so when `ColorName` and `Notation` are both blank the name is
        /// `ColorId`.
        /// </summary>
        public string NomeCor => string.IsNullOrWhiteSpace(ColorName)
                ? CodigoCor : ColorName;
        public int RecordId { get; set; }
        public string ColorId { get; set; }
        public string Notation { get; set; }
        public string Base { get; set; }
        /// <summary>
        /// The processor compares this against 2000 and 10000 to choose the quart, gallon or can
        /// slot.
        /// </summary>
        public int Can { get; set; }
        public string Product { get; set; }
        public string Tinter1 { get; set; }
        public string Tinter2 { get; set; }
        public string Tinter3 { get; set; }
        public string Tinter4 { get; set; }
        public string Tinter5 { get; set; }
        public string shot1 { get; set; }
        public string shot2 { get; set; }
        public string shot3 { get; set; }
        public string shot4 { get; set; }
        public string shot5 { get; set; }
        public string SourceFile { get; set; }
        public string Palette { get; set; }
        public decimal FinalVolume { get; set; }
        public decimal Price { get; set; }
        public string GenerDate { get; set; }
        public decimal Cost { get; set; }
        public string G { get; set; }
        public string ColorName { get; set; }
        public int? IdProdBase { get; set; }
        public int? IdBase { get; set; }
        public int? TColor { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// Sits in the 29th position, matching the empty field after the header's final `;`.
        /// </summary>
        public string LAST_FIELD_NULL { get; set; }
    }
}
