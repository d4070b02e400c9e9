using System.IO;
using Intuit.Dalvevik.Wte.Kernel.Persistence;
using Intuit.Dalvevik.Wte.Kernel.Persistence.Data;
using Intuit.Dalvevik.Map.SerializationEx;

namespace Intuit.Dalvevik.Wte.Kernel.Logic.Persistence.Container
{
    public class FilePersistableSection<T> : BasePersistableSection<T>
    {
        public FilePersistableSection(T obj, IGenericFormatter formatter)
            : base(obj, formatter)
        {
        }

        #region IPersistableSection<T> Members

        /// <summary>
        /// Overwrites SerializableObject with the deserialized value, discarding whatever the
        /// section held before.
        /// </summary>
        public override void Deserialize(Stream iStream, SectionContext section)
        {
            // Does not do anything with the context.
            // SingleFilePesistable only contains one context.
            SerializableObject = Formatter.Deserialize<T>(iStream);
        }

        /// <summary>
        /// The flush after writing makes sure buffered formatter output reaches the stream before
        /// the caller uses or closes it.
        /// </summary>
        public override void Serialize(Stream oStream, SectionContext section)
        {
            // Does not do anything with the context.
            // SingleFilePesistable only contains one context.
            Formatter.Serialize(oStream, SerializableObject);
            // NOTE: Do not close the stream. Stream will be closed by the caller.
            oStream.Flush();
        }

        #endregion
    }
}
