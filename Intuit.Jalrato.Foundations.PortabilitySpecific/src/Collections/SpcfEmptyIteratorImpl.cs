using System;

using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    /// <summary>
    /// Iterator over nothing: HasNext and MoveNext are always false and Next always throws.
    /// </summary>
    [Serializable]
    public class SpcfEmptyIteratorImpl<T> : SpcfIterator<T>
    {
        public SpcfEmptyIteratorImpl()
        {
        }

        public override bool HasNext()
        {
            return false;
        }

        public override T Next()
        {
            throw new SpcfNoSuchElementException("The iterator is empty.");
        }

        public override bool MoveNext()
        {
            return false;
        }
    }
}
