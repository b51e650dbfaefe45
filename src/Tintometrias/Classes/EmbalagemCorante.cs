/*
 * The amount of one colorant for one package size: millilitres, package capacity and optional
 * ounce text, which the Coral processor leaves null.
 */
namespace LeitorTintometrico.Tintometrias.Classes
{
    public class EmbalagemCorante : Interfaces.IEmbalagemCorante
    {
        public decimal Mililitro { get; set; }
        public decimal Capacidade { get; set; }
        public string Oncas { get; set; }
        public override string ToString() =>
                string.Format("ML: {0} - Capacidade: {1}", Mililitro, Capacidade);
    }
}
