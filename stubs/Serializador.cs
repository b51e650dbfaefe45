// Stand-in for the maker's library Serializador, which is not available: only the members that
// LeitorTintometrico calls.
using Serializador.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Serializador.Interfaces
{
    public interface ISerializavel
    {
    }
}

namespace Serializador.Bases
{
    public abstract class ArquivoCSVSerializavel : ISerializavel
    {
    }
}

// The project's code names this namespace and uses nothing from it; a namespace with no type in
// it does not reach the compiler, hence the one internal class.
namespace Serializador.Base
{
    internal static class EspacoDeNomes
    {
    }
}

namespace Serializador
{
    /// <summary>
    /// Reads ';'-separated rows after the header line; the n-th field goes to the n-th writable
    /// public property of T, in declaration order.
    /// </summary>
    public class SerializadorCSV<T> where T : ISerializavel, new()
    {
        public IEnumerable<T> Desserializar(string content)
        {
            var propriedades = typeof(T).GetProperties().Where(p => p.CanWrite).ToArray();
            var retorno = new List<T>();

            foreach (var linha in content.Split('\n').Skip(1).Select(l => l.TrimEnd('\r')))
            {
                if (string.IsNullOrWhiteSpace(linha))
                    continue;

                var item = new T();
                var campos = linha.Split(';');
                for (int i = 0; i < campos.Length && i < propriedades.Length; i++)
                {
                    var tipo = propriedades[i].PropertyType;
                    // A blank number is left at its default, others are read with '.' as the decimal
                    // point whatever the culture; text is kept exactly as read.
                    if (tipo == typeof(string))
                        propriedades[i].SetValue(item, campos[i]);
                    else if (!string.IsNullOrWhiteSpace(campos[i]))
                        propriedades[i].SetValue(item, Convert.ChangeType(campos[i],
                            Nullable.GetUnderlyingType(tipo) ?? tipo, CultureInfo.InvariantCulture));
                }
                retorno.Add(item);
            }

            return retorno;
        }
    }
}
