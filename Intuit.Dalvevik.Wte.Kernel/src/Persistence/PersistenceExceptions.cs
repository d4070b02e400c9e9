using System;
using System.Runtime.Serialization;

namespace Intuit.Dalvevik.Wte.Kernel.Persistence
{
    /// <summary>
    /// A container could not be read or written.
    /// </summary>
    [Serializable]
    public class PersistenceException : Exception
    {
        public PersistenceException() { }

        public PersistenceException(string message) : base(message) { }

        public PersistenceException(string message, Exception innerException) : base(message, innerException) { }

        protected PersistenceException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// An operation on containers was asked for that they do not allow.
    /// </summary>
    [Serializable]
    public class PersistenceOperationException : Exception
    {
        public PersistenceOperationException() { }

        public PersistenceOperationException(string message) : base(message) { }

        public PersistenceOperationException(string message, Exception innerException) : base(message, innerException) { }

        protected PersistenceOperationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// A named container with that name is already open.
    /// </summary>
    [Serializable]
    public class DuplicatePersistanceContainerException : Exception
    {
        public DuplicatePersistanceContainerException() { }

        public DuplicatePersistanceContainerException(string message) : base(message) { }

        public DuplicatePersistanceContainerException(string message, Exception innerException) : base(message, innerException) { }

        protected DuplicatePersistanceContainerException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
