/*
 * One colorant of a formula: the mapped enum, its raw file name, and an amount for each package
 * size, where null means that size is absent.
 */
using LeitorTintometrico.Infraestructure;
using static LeitorTintometrico.Infraestructure.Enums;
using LeitorTintometrico.Tintometrias.Interfaces;
using System;

namespace LeitorTintometrico.Tintometrias.Classes
{
    public class CoranteTintometrico : ICoranteTintometrico
    {
        public Enum Corante { get; set; }
        /// <summary>
        /// Null when `Corante` is null; otherwise the enum's display description.
        /// </summary>
        public string NomeCorante => Corante?.GetDisplayDescription();
        public string NomeOriginalCoranteSerializado { get; set; }
        public IEmbalagemCorante Quarto { get; set; }
        public IEmbalagemCorante Galao { get; set; }
        public IEmbalagemCorante Lata { get; set; }
        public override string ToString() => $"Corante: {NomeCorante}";

    }
}
