/*
 * One formula for a color, base and product, with package-size limits shared by processors.
 */
using static LeitorTintometrico.Infraestructure.Enums;
using LeitorTintometrico.Tintometrias.Interfaces;
using System.Collections.Generic;

namespace LeitorTintometrico.Tintometrias.Classes
{
    public class TintometriaComum : ITintometria
    {
        /// <summary>
        /// An en dash, not a hyphen, placed between product and base in `NomeBase`.
        /// </summary>
        public const char CARACTERE_SEPARADOR = '–';
        /// <summary>
        /// Static but not constant: changing either limit changes the quart, gallon and can split
        /// for every later Coral read. `Can` ≤ 2000 is quart.
        /// </summary>
        public static int LIMITE_MAXIMO_QT = 2000;
        /// <summary>
        /// `Can` ≥ 10000 is can; capacities between the two limits are gallon.
        /// </summary>
        public static int LIMITE_MAXIMO_GL = 10000;
        public MarcasTintas MarcaTinta { get; set; }
        public string CodigoCor { get; set; }
        public string NomeCor { get; set; }
        public string NomeBase { get; set; }
        public string Colecao { get; set; }
        public string SubColecao { get; set; }
        public string Produto { get; set; }
        public string CodigoProduto { get; set; }
        public IEnumerable<ICoranteTintometrico> ListaCorantes { get; set; }
        public string AnotacoesQuarto { get; set; }
        public string AnotacoesGalao { get; set; }
        public string AnotacoesLata { get; set; }
        public override string ToString() => $"Cor: {NomeCor} - Categoria: {Produto}";
    }
}
