using System;
using System.Runtime.Serialization;

namespace Intuit.Dalvevik.Wte.Kernel.ContentAggregation
{
    /// <summary>
    /// The content cannot be used: it is out of date or garbled.
    /// </summary>
    [Serializable]
    public class CavContentException : Exception
    {
        public CavContentException() { }

        public CavContentException(string message) : base(message) { }

        public CavContentException(string message, Exception innerException) : base(message, innerException) { }

        protected CavContentException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// A user session could not be created.
    /// </summary>
    [Serializable]
    public class ContentAggregationSessionException : Exception
    {
        public ContentAggregationSessionException() { }

        public ContentAggregationSessionException(string message) : base(message) { }

        public ContentAggregationSessionException(string message, Exception innerException) : base(message, innerException) { }

        protected ContentAggregationSessionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
