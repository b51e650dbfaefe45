/*
 * Adds no members to `TintometriaComum` and restates `ITintometria`.
 */
using LeitorTintometrico.Tintometrias.Interfaces;

namespace LeitorTintometrico.Tintometrias.Classes
{
    public class TintometriaBrazilian : TintometriaComum, ITintometria
    {
    }
}
