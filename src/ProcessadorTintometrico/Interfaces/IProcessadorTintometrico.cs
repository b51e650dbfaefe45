/*
 * Declares two steps: Desserializar turns raw string content into ISerializavel objects, whose
 * sequence type matches what Processar takes to produce ITintometria results.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using LeitorTintometrico.Tintometrias.Interfaces;
using Serializador.Interfaces;

namespace LeitorTintometrico.ProcessadorTintometrico.Interfaces
{
    interface IProcessadorTintometrico
    {
        IEnumerable<ISerializavel> Desserializar(string content);
        IEnumerable<ITintometria> Processar(IEnumerable<ISerializavel> serializaveis);
    }
}
