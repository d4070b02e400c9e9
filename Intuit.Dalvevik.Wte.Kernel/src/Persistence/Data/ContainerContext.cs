using System;
using System.Collections.Generic;

namespace Intuit.Dalvevik.Wte.Kernel.Persistence.Data
{
    /// <summary>
    /// Describes a persistence container: its name, the policy that makes it, a label, its state
    /// and whether its sections are encrypted.
    /// </summary>
    [Serializable]
    public class ContainerContext
    {
        /// <summary>
        /// The state of a container: a new one has no name yet, a named one is saved, a dirty one
        /// has changes not saved.
        /// </summary>
        public enum Status
        {
            UnNamed = 0,
            Named,
            Dirty
        }

        /// <summary>
        /// Whether the sections of a container are encrypted when saved.
        /// </summary>
        public enum DataProtection
        {
            Unprotected = 0,
            Protected
        }

        /// <summary>
        /// The value that Match compares.
        /// </summary>
        public enum SearchCriteria
        {
            Name,
            Policy,
            Label
        }

        public ContainerContext()
        {
        }

        /// <summary>
        /// A copy of another context.
        /// </summary>
        public ContainerContext(ContainerContext other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            Name = other.Name;
            Policy = other.Policy;
            Label = other.Label;
            CurrentStatus = other.CurrentStatus;
            ProtectionStatus = other.ProtectionStatus;
        }

        public string Name { get; set; }

        /// <summary>
        /// Name of the persistence policy that makes the container.
        /// </summary>
        public string Policy { get; set; }

        public string Label { get; set; }

        public Status CurrentStatus { get; set; }

        public DataProtection ProtectionStatus { get; set; }

        public ContainerContext Clone()
        {
            return new ContainerContext(this);
        }

        /// <summary>
        /// Whether the other context has the same name, policy or label as this one.
        /// </summary>
        public bool Match(ContainerContext other, SearchCriteria criteria)
        {
            if (other == null)
            {
                return false;
            }
            switch (criteria)
            {
                case SearchCriteria.Name:
                    return string.Equals(Name, other.Name);
                case SearchCriteria.Policy:
                    return string.Equals(Policy, other.Policy);
                default:
                    return string.Equals(Label, other.Label);
            }
        }

        /// <summary>
        /// Whether the comparer finds the other context equal to this one.
        /// </summary>
        public bool Match(ContainerContext other, IComparer<ContainerContext> comparer)
        {
            if (comparer == null)
            {
                throw new ArgumentNullException("comparer");
            }
            return comparer.Compare(this, other) == 0;
        }
    }
}
