/*
 * Implements IGenericFormatter with one BinaryFormatter kept for all calls: Serialize writes the
 * object graph to the stream, and Deserialize reads the next graph back.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Intuit.Dalvevik.Map.SerializationEx
{
    /// <summary>
    /// IGenericFormatter in the .NET binary serialization format.
    /// </summary>
    public class GenericBinaryFormatter : IGenericFormatter
    {
        private readonly BinaryFormatter myFormatter = new BinaryFormatter();

        public T Deserialize<T>(Stream serializationStream)
        {
            // The cast throws InvalidCastException when the graph read is not a T.
            return (T)myFormatter.Deserialize(serializationStream);
        }

        public void Serialize<T>(Stream serializationStream, T graph)
        {
            myFormatter.Serialize(serializationStream, graph);
        }
    }
}
