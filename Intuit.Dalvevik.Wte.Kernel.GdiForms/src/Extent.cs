/*
 * Holds a pair of start and end integers with value equality: two extents are equal only when both
 * ends match, and the hash XORs the ends, so equal extents always hash alike.
 */
using System;

namespace Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation
{
    public struct Extent
    {
        private int myStart;
        private int myEnd;

        public Extent(int startPoint, int endPoint)
        {
            myStart = startPoint;
            myEnd = endPoint;
        }

        public int Start
        {
            get { return myStart; }
        }

        public int End
        {
            get { return myEnd; }
        }

        public int Length
        {
            // The absolute value makes the length independent of order: Extent(5, 2) and Extent(2,
            // 5) both have Length 3, though they are not equal.
            get { return Math.Abs(End - Start); }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (obj is Extent)
            {
                Extent e = (Extent) obj;

                if ((object) e == null)
                    return false;

                return Start == e.Start && End == e.End;
            }

            return false;
        }

        public static bool operator ==(Extent a, Extent b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (((object) a == null) || ((object) b == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.Start == b.Start && a.End == b.End;
        }

        public static bool operator !=(Extent a, Extent b)
        {
            return !(a == b);
        }

        public override int GetHashCode()
        {
            // Example: Extent(3, 5) hashes to 3 ^ 5 = 6; reversed or different extents may share a
            // hash, which is allowed as long as equal extents agree.
            return Start ^ End;
        }
    }
}
