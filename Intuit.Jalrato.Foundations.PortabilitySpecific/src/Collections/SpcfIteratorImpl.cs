using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

using System;
using System.Collections.Generic;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    /// <summary>
    /// This class wraps and acts as a delegate for a third party
    /// iterator.
    /// </summary>
    /// <typeparam name="T">Type of the iterator.</typeparam>
    public class SpcfIteratorImpl<T> : SpcfIterator<T>
    {
        #region Public Members

        /// <summary>
        /// Constructor. Stores the iterator and checks for a first element.
        /// Spcf will not take ownerwship of the iterator.
        /// May throw SpcfNullException if the iterator is NULL.
        /// </summary>
        /// <param name="thirdPartyIterator">This iterator will
        /// back this SpcfIterator.</param>
        public SpcfIteratorImpl(IEnumerator<T> thirdPartyIterator)
        {
            // Null validation.
            SpcfParamValidator.CheckIsNotNull(thirdPartyIterator, "thirdPartyIterator");

            // Store the iterator.
            this.mThirdPartyIterator = thirdPartyIterator;

            // Get the first element if there is one.
            this.mHasNextElement = this.mThirdPartyIterator.MoveNext();

            // The "moveNext" at the end resets the mThirdPartyIterator to beforefirst.
            // So set the final flag.
            if (this.mHasNextElement) this.mFinalFlag = true;
        }

        /// <summary>
        /// Converts the iterator back to its native structure.
        /// </summary>
        public IEnumerator<T> ToSpecific()
        {
            // Reset rewinds the shared enumerator, so this wrapper's position is lost; some
            // enumerators throw NotSupportedException from Reset.
            this.mThirdPartyIterator.Reset();
            return this.mThirdPartyIterator;
        }

        #endregion // Public Members.

        #region Methods from SpcfIterator.

        /// <summary>
        /// Check if next element exists.
        /// </summary>
        /// <returns>True if the iterator will advance,
        /// false otherwise.</returns>
        public override bool HasNext()
        {
            if (!this.mHasNextElement)
            {
                // This may seem obvious but it was what was needed
                // to make it work efficiently.
                try
                {
                    // The result of MoveNext is discarded; mHasNextElement becomes true only if
                    // the enumerator throws InvalidOperationException.
                    this.mThirdPartyIterator.MoveNext();
                }
                catch (InvalidOperationException)
                {
                    // This will occur right away if the iterator is invalid.
                    this.mHasNextElement = true;
                }
            }
            return this.mHasNextElement;
        }

        /// <summary>
        /// Get the next element in the iterator.
        /// </summary>
        /// <returns>The next element of the iterator.</returns>
        /// <exception cref="SpcfNoSuchElementException">Thrown
        /// if no such element exists.</exception>
        public override T Next()
        {
            // Step to the next.
            if (HasNext()) this.MoveNext();
            else throw new SpcfNoSuchElementException("Invalid element in iterator.");

            // Now return the reference.
            return this.mCurrentItem;
        }

        /// <summary>
        /// Step to the next iterator.
        /// </summary>
        /// <returns>True if it moved, false otherwise.</returns>
        public override bool MoveNext()
        {
            try
            {
                // Cleared first so a failed step does not leave an old item marked as current.
                this.mHasCurrentItem = false;

                // Assign the current item.
                if (HasNext())  // Call here to get the reference of the element.
                {
                    // Current is read before the lookahead MoveNext below, which would replace it.
                    this.mCurrentItem = this.mThirdPartyIterator.Current;
                    this.mHasCurrentItem = true;
                }
                else
                {
                    // Reseat to the beginning of the collection.
                    this.mThirdPartyIterator.MoveNext();
                    return false;
                }

                // Advance to the next iterator and check for end condition.
                this.mHasNextElement = this.mThirdPartyIterator.MoveNext();
            }
            catch (InvalidOperationException exc)
            {
                // InvalidOperationException from the enumerator means the underlying collection
                // changed while iterating.
                throw new SpcfConcurrentModificationException(exc);
            }
            // After the final element, mHasNextElement is false but this step did yield an item,
            // so true is returned exactly once.
            if (!this.mHasNextElement && this.mFinalFlag)
            {
                this.mFinalFlag = false;
                return true;
            }
            else return this.mHasNextElement;
        }

        #endregion // Methods from SpcfIterator.

        #region Private Members And Constructors.

        protected IEnumerator<T> mThirdPartyIterator;
        private bool mHasNextElement = false;
        private bool mFinalFlag = false;

        #endregion // Private Members And Constructors.
    } // Iterator
} // namespace
