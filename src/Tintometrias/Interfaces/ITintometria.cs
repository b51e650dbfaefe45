/*
 * Describes one formula. MarcaTinta takes an Enums.MarcasTintas value, string fields identify the
 * color, product, collection and base, notes are split into Quarto, Galao and Lata, and
 * ListaCorantes holds the colorants.
 */
using System.Collections.Generic;

namespace LeitorTintometrico.Tintometrias.Interfaces
{
    public interface ITintometria
    {
        Infraestructure.Enums.MarcasTintas MarcaTinta { get; set; }

        string CodigoCor { get; set; }
        string NomeCor { get; set; }
        string CodigoProduto { get; set; }
        string Produto { get; set; }
        string Colecao { get; set; }
        string SubColecao { get; set; }
        string NomeBase { get; set; }

        string AnotacoesQuarto { get; set; }
        string AnotacoesGalao { get; set; }
        string AnotacoesLata { get; set; }

        IEnumerable<ICoranteTintometrico> ListaCorantes { get; set; }

    }


}
