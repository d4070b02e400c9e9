using System;
using System.Runtime.Serialization;

namespace Intuit.Dalvevik.Map.Security
{
    /// <summary>
    /// Thrown when a file's signature is missing or does not match its content. The message is
    /// meant for the user.
    /// </summary>
    [Serializable]
    public class InvalidSignatureException : Exception
    {
        public InvalidSignatureException(string message)
            : base(message)
        {
        }

        protected InvalidSignatureException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
