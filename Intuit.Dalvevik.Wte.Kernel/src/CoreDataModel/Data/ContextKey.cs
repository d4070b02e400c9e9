using System;

namespace Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data
{
    /// <summary>
    /// The key of a runtime, project, session or container. Keys are values: two keys with the
    /// same Key string are equal (Equals and ==), so a key works as a dictionary key, and a key
    /// converts to its Key string.
    /// </summary>
    [Serializable]
    public class ContextKey
    {
        private string myKey;

        /// <summary>
        /// An empty key, to be replaced by a real one.
        /// </summary>
        public ContextKey()
            : this(string.Empty)
        {
        }

        public ContextKey(string key)
        {
            myKey = key;
        }

        /// <summary>
        /// A new key, unique to this process and any other.
        /// </summary>
        public static ContextKey GenerateKey()
        {
            return new ContextKey(Guid.NewGuid().ToString("N"));
        }

        public string Key
        {
            get { return myKey; }
        }

        public static implicit operator string(ContextKey contextKey)
        {
            return contextKey == null ? null : contextKey.Key;
        }

        public static bool operator ==(ContextKey left, ContextKey right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ContextKey left, ContextKey right)
        {
            return !Equals(left, right);
        }

        public override bool Equals(object obj)
        {
            ContextKey other = obj as ContextKey;
            return !ReferenceEquals(other, null) && string.Equals(myKey, other.myKey);
        }

        public override int GetHashCode()
        {
            return myKey == null ? 0 : myKey.GetHashCode();
        }

        public override string ToString()
        {
            return myKey;
        }
    }
}
