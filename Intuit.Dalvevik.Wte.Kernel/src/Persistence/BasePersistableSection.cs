using System.IO;
using Intuit.Dalvevik.Map.SerializationEx;
using Intuit.Dalvevik.Wte.Kernel.Persistence.Data;

namespace Intuit.Dalvevik.Wte.Kernel.Persistence
{
    /// <summary>
    /// A persistable section that holds one object and the formatter that writes it.
    /// </summary>
    public abstract class BasePersistableSection<T> : IPersistableSection
    {
        private T mySerializableObject;
        private IGenericFormatter myFormatter;

        protected BasePersistableSection(T obj, IGenericFormatter formatter)
        {
            mySerializableObject = obj;
            myFormatter = formatter;
        }

        /// <summary>
        /// The object the section writes and reads back.
        /// </summary>
        public T SerializableObject
        {
            get { return mySerializableObject; }
            set { mySerializableObject = value; }
        }

        public IGenericFormatter Formatter
        {
            get { return myFormatter; }
        }

        /// <summary>
        /// Always true: the object is held by reference and may have changed at any time.
        /// </summary>
        public virtual bool Dirty
        {
            get { return true; }
        }

        public abstract void Serialize(Stream oStream, SectionContext section);

        public abstract void Deserialize(Stream iStream, SectionContext section);
    }
}
