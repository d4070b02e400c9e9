using System;
using System.Collections.Generic;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    /// <summary>
    /// Basic support for determining the equality of this mutable collection with other object. 
    /// </summary>
    [Serializable]
    public class SpcfEqualsImpl
    {
        /// <summary>
        /// Determines whether or not two collections are the same meaning they contain the
        /// same elements in the same order. 
        /// </summary>
        public static bool InOrderEquals<T>(SpcfCollection<T> lhsColl, SpcfCollection<T> rhsColl)
        {
            if (lhsColl == null && rhsColl == null)
            {//If both are null, they are considered the same.
                return true;
            }
            else if (lhsColl == null || rhsColl == null)
            {//If one is null & the other is not, they are not equal.
                return false;
            }
            else if (!lhsColl.GetType().Equals(rhsColl.GetType()))
            {//They are not the same type, then they are not the same
                return false;
            }
            else if (!(lhsColl.Size == rhsColl.Size))
            {//They are not the same size, they are not the same
                return false;
            }
            else
            {//The two are not null, are the same type, and are the same size, so
             //iterate through the collections comparing each item in each collection. If any mismatch
             //is found, return false, else (if none are found) return true.
                try {
                    ISpcfIterator<T> iterator = lhsColl.Iterator;
                    ISpcfIterator<T> iterator2 = rhsColl.Iterator;

                    while (iterator.HasNext())
                    {
                        // The sizes matched, so this branch is reached only if the second
                        // collection ended early while being walked.
                        if (!iterator2.HasNext())
                        {
                            return false;
                        }
                        else
                        {
                            T lo = iterator.Next();
                            T ro = iterator2.Next();

                            // EqualityComparer<T>.Default uses IEquatable<T> when T implements it
                            // and Equals otherwise. Two null items count as equal, and a null item
                            // never throws.
                            if (!EqualityComparer<T>.Default.Equals(lo, ro))
                                return false;

                        }

                    }
                }
                catch (SpcfNoSuchElementException) /* Should never happen since we check HasNext() before each Next() call */
                {
                    return false;
                }
                catch (SpcfConcurrentModificationException sce)
                {
                    // A collection changed during the walk is reported on the standard error
                    // stream and treated as not equal.
                    System.IO.TextWriter errorWriter = System.Console.Error;
                    errorWriter.WriteLine(sce.Message);
                    errorWriter.WriteLine(sce.StackTrace);

                    return false; /* This should not happen either */
                }
                // Reached when the first collection is exhausted. Leftover items in the second are
                // not checked here because the earlier size check already matched.
                return true;
            }

        }
    }
}
