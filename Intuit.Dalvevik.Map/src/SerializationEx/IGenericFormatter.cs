using System.IO;

namespace Intuit.Dalvevik.Map.SerializationEx
{
    /// <summary>
    /// Writes objects to streams and reads them back, typed.
    /// </summary>
    public interface IGenericFormatter
    {
        T Deserialize<T>(Stream serializationStream);

        void Serialize<T>(Stream serializationStream, T graph);
    }
}
