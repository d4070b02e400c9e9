using System;
using System.Collections.Generic;

namespace Intuit.Dalvevik.Wte.Kernel.Persistence.Data
{
    /// <summary>
    /// Describes a section of a persistence container.
    /// </summary>
    [Serializable]
    public class SectionContext
    {
        /// <summary>
        /// The value that Match compares.
        /// </summary>
        public enum SearchCriteria
        {
            Name
        }

        public string Name { get; set; }

        public SectionContext Clone()
        {
            SectionContext clone = new SectionContext();
            clone.Name = Name;
            return clone;
        }

        /// <summary>
        /// Whether the other context has the same name as this one.
        /// </summary>
        public bool Match(SectionContext other, SearchCriteria criteria)
        {
            return other != null && string.Equals(Name, other.Name);
        }

        /// <summary>
        /// Whether the comparer finds the other context equal to this one.
        /// </summary>
        public bool Match(SectionContext other, IComparer<SectionContext> comparer)
        {
            if (comparer == null)
            {
                throw new ArgumentNullException("comparer");
            }
            return comparer.Compare(this, other) == 0;
        }
    }
}
