/*
 * Defines MarcasTintas and one Corantes enum for each MarcasTintas member except Brazilian, all
 * read through EnumExtension. Every member but DEFAULT carries a DisplayAttribute. Its Description
 * holds the full text matched by GetEnumByDescription and returned by GetDisplayDescription, and
 * its ShortName holds the code used by GetEnumByShortName and GetDisplayShortName. Member values
 * within each enum are distinct powers of two. Each Corantes enum also has an unattributed DEFAULT
 * = 0 as its zero value.
 */
using System.ComponentModel.DataAnnotations;

namespace LeitorTintometrico.Infraestructure
{
    /// <summary>
    /// These are nested types, referenced as Enums.MarcasTintas and so on. ITintometria.MarcaTinta
    /// uses MarcasTintas, and ICoranteTintometrico.Corante, typed Enum, can hold any Corantes
    /// value.
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// No member has value 0, so default(MarcasTintas), returned by the lookups on no match, is
        /// an unnamed value whose display text is "0".
        /// </summary>
        public enum MarcasTintas
        {
            /// <summary>
            /// For example, GetEnumByDescription&lt;Enums.MarcasTintas&gt;("Sherwin Williams")
            /// returns SherwinWilliams = 4, and GetEnumByShortName with "SHW" returns the same
            /// member.
            /// </summary>
            [Display(Description = "Colorbraz", ShortName = "CBZ")]
            Colorbraz = 1,
            [Display(Description = "Coral", ShortName = "CRL")]
            Coral = 2,
            [Display(Description = "Sherwin Williams", ShortName = "SHW")]
            SherwinWilliams = 4,
            [Display(Description = "Maxvinil", ShortName = "MXV")]
            Maxvinil = 8,
            [Display(Description = "Lukscolor", ShortName = "LKS")]
            Lukscolor = 16,
            [Display(Description = "Brazilian", ShortName = "BRZ")]
            Brazilian = 32,
        }

        /// <summary>
        /// Values are powers of two but the enum has no Flags attribute. A combination such as AM |
        /// AZ = 5 prints as "5" and has no field, so every display helper falls back to that
        /// number.
        /// </summary>
        public enum CorantesColorbraz
        {
            /// <summary>
            /// DEFAULT has no DisplayAttribute, so lookups find it by its field name and it
            /// displays as "DEFAULT". It is also what the lookups return when nothing matches.
            /// </summary>
            DEFAULT = 0,
            /// <summary>
            /// ShortNames here run from "1" to "9" while values double, so short name "3" maps to
            /// AZ = 4. A short name is not the numeric value.
            /// </summary>
            [Display(Description = "COLORBRAZ COLORANTE ECO AM PLUS", ShortName = "1")]
            AM = 1,
            [Display(Description = "COLORBRAZ COLORANTE ECO AMX PLUS", ShortName = "2")]
            AMX = 2,
            [Display(Description = "COLORBRAZ COLORANTE ECO AZ PLUS", ShortName = "3")]
            AZ = 4,
            [Display(Description = "COLORBRAZ COLORANTE ECO BR PLUS", ShortName = "4")]
            BR = 8,
            [Display(Description = "COLORBRAZ COLORANTE ECO PTO PLUS", ShortName = "5")]
            PTO = 16,
            [Display(Description = "COLORBRAZ COLORANTE ECO RS PLUS", ShortName = "6")]
            RS = 32,
            [Display(Description = "COLORBRAZ COLORANTE ECO VD PLUS", ShortName = "7")]
            VD = 64,
            [Display(Description = "COLORBRAZ COLORANTE ECO VM PLUS", ShortName = "8")]
            VM = 128,
            [Display(Description = "COLORBRAZ COLORANTE ECO VMX PLUS", ShortName = "9")]
            VMX = 256,
        }
        /// <summary>
        /// Twenty-four named members use the bits from 1 through 8388608, so the next free bit is
        /// 16777216.
        /// </summary>
        public enum CorantesCoral
        {
            DEFAULT = 0,
            /// <summary>
            /// The first eleven ShortNames are single letters, so "H" resolves to H4 = 4. From BU1
            /// on, the ShortNames equal the member names.
            /// </summary>
            [Display(Description = "CORAL CONCENTRADO B1 AMARELO", ShortName = "B")]
            B1 = 1,
            [Display(Description = "CORAL CONCENTRADO C2 LARANJA", ShortName = "C")]
            C2 = 2,
            [Display(Description = "CORAL CONCENTRADO H4 VERMELHO ÓXIDO", ShortName = "H")]
            H4 = 4,
            [Display(Description = "CORAL CONCENTRADO M6 VERDE", ShortName = "M")]
            M6 = 8,
            [Display(Description = "CORAL CONCENTRADO N7 AZUL", ShortName = "N")]
            N7 = 16,
            [Display(Description = "CORAL CONCENTRADO O8 MAGENTA", ShortName = "O")]
            O8 = 32,
            [Display(Description = "CORAL CONCENTRADO R9 PRETO", ShortName = "R")]
            R9 = 64,
            [Display(Description = "CORAL CONCENTRADO S10 BRANCO", ShortName = "S")]
            S10 = 128,
            [Display(Description = "CORAL CONCENTRADO T11 AMARELO ÓXIDO", ShortName = "T")]
            T11 = 256,
            [Display(Description = "CORAL CONCENTRADO V3 VERMELHO", ShortName = "V")]
            V3 = 512,
            [Display(Description = "CORAL CONCENTRADO Z12 MARROM UMBRIA", ShortName = "Z")]
            Z12 = 1024,
            [Display(Description = "CONCENTRADO ACOTONE 720ML BU1 AZUL INTENSO", ShortName = "BU1")]
            BU1 = 2048,
            [Display(Description = "CONCENTRADO ACOTONE 720ML BU2 AZUL CLARO", ShortName = "BU2")]
            BU2 = 4096,
            [Display(Description = "CONCENTRADO ACOTONE 720ML GR1 VERDE", ShortName = "GR1")]
            GR1 = 8192,
            [Display(Description = "CONCENTRADO ACOTONE 720ML MA1 MAGENTA", ShortName = "MA1")]
            MA1 = 16384,
            /// <summary>
            /// Descriptions are trimmed before comparison, so this trailing space does not stop
            /// GetEnumByDescription from matching, though GetDisplayDescription returns the text
            /// unchanged.
            /// </summary>
            [Display(Description = "CONCENTRADO ACOTONE 720ML NO1 PRETO ", ShortName = "NO1")]
            NO1 = 32768,
            [Display(Description = "CONCENTRADO ACOTONE 720ML OR1 LARANJA", ShortName = "OR1")]
            OR1 = 65536,
            [Display(Description = "CONCENTRADO ACOTONE 720ML RE1 VERMELHO INTENSO", ShortName = "RE1")]
            RE1 = 131072,
            [Display(Description = "CONCENTRADO ACOTONE 720ML UM1 MARROM", ShortName = "UM1")]
            UM1 = 262144,
            [Display(Description = "CONCENTRADO ACOTONE 720ML WH1 BRANCO", ShortName = "WH1")]
            WH1 = 524288,
            [Display(Description = "CONCENTRADO ACOTONE 720ML XR1 VERM OXIDO", ShortName = "XR1")]
            XR1 = 1048576,
            [Display(Description = "CONCENTRADO ACOTONE 720ML XY1 AMARELO OXIDO", ShortName = "XY1")]
            XY1 = 2097152,
            [Display(Description = "CONCENTRADO ACOTONE 720ML YE1 AMARELO", ShortName = "YE1")]
            YE1 = 4194304,
            [Display(Description = "CONCENTRADO ACOTONE 720ML YE2 AMARELO ESVER", ShortName = "YE2")]
            YE2 = 8388608,
        }
        /// <summary>
        /// Member names are not contiguous (there is no CLS107 or CLS115), but values are
        /// consecutive powers of two from 1 to 8192.
        /// </summary>
        public enum CorantesLukscolor
        {
            DEFAULT = 0,
            /// <summary>
            /// Each ShortName equals its member name, so the Display branch and the name fallback
            /// of GetEnumByShortName accept the same text.
            /// </summary>
            [Display(Description = "LUKSCOLOR COLORANTE CLS 101 COR BRANCO", ShortName = "CLS101")]
            CLS101 = 1,
            [Display(Description = "LUKSCOLOR COLORANTE CLS 102 COR VERMELHO RB", ShortName = "CLS102")]
            CLS102 = 2,
            [Display(Description = "LUKSCOLOR COLORANTE CLS 103 COR VIOLETA", ShortName = "CLS103")]
            CLS103 = 4,
            [Display(Description = "LUKSCOLOR COLORANTE CLS 104 COR AZUL BB", ShortName = "CLS104")]
            CLS104 = 8,
            [Display(Description = "LUKSCOLOR COLORANTE CLS 105 COR AZUL BG", ShortName = "CLS105")]
            CLS105 = 16,
            [Display(Description = "LUKSCOLOR COLORANTE CLS 106 COR VERDE GG", ShortName = "CLS106")]
            CLS106 = 32,
            [Display(Description = "LUKSCOLOR COLORANTE CLS 108 COR AMARELO YG", ShortName = "CLS108")]
            CLS108 = 64,
            [Display(Description = "LUKSCOLOR COLORANTE CLS 109 COR AMARELO YY", ShortName = "CLS109")]
            CLS109 = 128,
            [Display(Description = "LUKSCOLOR COLORANTE CLS 110 COR MAGENTA", ShortName = "CLS110")]
            CLS110 = 256,
            [Display(Description = "LUKSCOLOR COLORANTE CLS 111 COR AMARELO ÓXIDO", ShortName = "CLS111")]
            CLS111 = 512,
            [Display(Description = "LUKSCOLOR COLORANTE CLS 112 COR LARANJA YR", ShortName = "CLS112")]
            CLS112 = 1024,
            [Display(Description = "LUKSCOLOR COLORANTE CLS 113 COR VERMELHO RR", ShortName = "CLS113")]
            CLS113 = 2048,
            [Display(Description = "LUKSCOLOR COLORANTE CLS 114 COR VERMELHO OXIDO", ShortName = "CLS114")]
            CLS114 = 4096,
            [Display(Description = "LUKSCOLOR COLORANTE CLS 116 COR PRETO", ShortName = "CLS116")]
            CLS116 = 8192,
        }
        /// <summary>
        /// Twelve members run from 1 to 2048.
        /// </summary>
        public enum CorantesMaxvinil
        {
            DEFAULT = 0,
            [Display(Description = "MAXVINIL COLORANTE TRANSMIX AMARELO HT", ShortName = "HY")]
            HY = 1,
            [Display(Description = "MAXVINIL COLORANTE TRANSMIX AMARELO ÓXIDO YO", ShortName = "YO")]
            YO = 2,
            [Display(Description = "MAXVINIL COLORANTE TRANSMIX AMARELO YL", ShortName = "YL")]
            YL = 4,
            [Display(Description = "MAXVINIL COLORANTE TRANSMIX AZUL BL", ShortName = "BL")]
            BL = 8,
            [Display(Description = "MAXVINIL COLORANTE TRANSMIX AZUL HB", ShortName = "HB")]
            HB = 16,
            [Display(Description = "MAXVINIL COLORANTE TRANSMIX BRANCO WH", ShortName = "WH")]
            WH = 32,
            [Display(Description = "MAXVINIL COLORANTE TRANSMIX LARANJA PP", ShortName = "PP")]
            PP = 64,
            [Display(Description = "MAXVINIL COLORANTE TRANSMIX MAGENTA MG", ShortName = "MG")]
            MG = 128,
            [Display(Description = "MAXVINIL COLORANTE TRANSMIX PRETO BK", ShortName = "BK")]
            BK = 256,
            [Display(Description = "MAXVINIL COLORANTE TRANSMIX VERDE GR", ShortName = "GR")]
            GR = 512,
            [Display(Description = "MAXVINIL COLORANTE TRANSMIX VERMELHO HR", ShortName = "HR")]
            HR = 1024,
            [Display(Description = "MAXVINIL COLORANTE TRANSMIX VERMELHO ÓXIDO RO", ShortName = "RO")]
            RO = 2048,
        }
        /// <summary>
        /// Some ShortNames differ from the member names: GetEnumByShortName needs "MAROON" for
        /// Marrom, "GREENCOLOR" for Green and "RED COLOR" for Red. Trimming keeps that inner space,
        /// so it must be supplied.
        /// </summary>
        public enum CorantesSherwinWilliams
        {
            DEFAULT = 0,
            [Display(Description = "SW CORANTE BLACK", ShortName = "BLACK")]
            Black = 1,
            [Display(Description = "SW CORANTE BLUE", ShortName = "BLUE")]
            Blue = 2,
            [Display(Description = "SW CORANTE DEEP GOLD", ShortName = "DEEP_GOLD")]
            DeepGold = 4,
            [Display(Description = "SW CORANTE GREEN", ShortName = "GREENCOLOR")]
            Green = 8,
            [Display(Description = "SW CORANTE MAGENTA", ShortName = "MAGENTA")]
            Magenta = 16,
            [Display(Description = "SW CORANTE MARROM", ShortName = "MAROON")]
            Marrom = 32,
            [Display(Description = "SW CORANTE RAM UMBER", ShortName = "RAW_UMBER")]
            RamUmber = 64,
            [Display(Description = "SW CORANTE RED", ShortName = "RED COLOR")]
            Red = 128,
            [Display(Description = "SW CORANTE WHITE", ShortName = "WHITE")]
            White = 256,
            [Display(Description = "SW CORANTE YELLOW", ShortName = "YELLOW")]
            Yellow = 512,
        }
    }
}
