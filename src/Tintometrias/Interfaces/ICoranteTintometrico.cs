/*
 * Describes one colorant entry. Corante is typed Enum so any Corantes enum value fits, NomeCorante
 * is read-only, and Quarto, Galao and Lata each hold an IEmbalagemCorante amount.
 */
using Auxiliar;
using LeitorTintometrico.Tintometrias.Interfaces;
using System;

namespace LeitorTintometrico.Tintometrias.Interfaces
{
    public interface ICoranteTintometrico
    {
        Enum Corante { get; set; }
        string NomeCorante { get; }
        string NomeOriginalCoranteSerializado { get; set; }
        IEmbalagemCorante Quarto { get; set; }
        IEmbalagemCorante Galao { get; set; }
        IEmbalagemCorante Lata { get; set; }
    }
    public interface IEmbalagemCorante
    {
        decimal Mililitro { get; set; }
        decimal Capacidade { get; set; }
        string Oncas { get; set; }

    }
}
