using System;
using System.Diagnostics.CodeAnalysis;
using Intuit.Dalvevik.Wte.Kernel.Persistence;
using Intuit.Dalvevik.Wte.Kernel.Persistence.Data;
using Intuit.Dalvevik.Map.SerializationEx;

namespace Intuit.Dalvevik.Wte.Kernel.Logic.Persistence
{
    public abstract class PersistencePolicy : IPersistencePolicy
    {
        #region IPersistencePolicy Members

        /// <summary>
        /// Stays null until a derived constructor assigns it; the setter rejects both null and
        /// empty strings.
        /// </summary>
        private string myName;
        /// <summary>
        /// Get or set the name of this persistence policy. 
        /// </summary>
        public string Name
        {
            get { return myName; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("value", "Name of policy cannot be null.");
                }
                myName = value;
            }
        }

        private ContainerType myType;
        /// <summary>
        /// Get the type of this persistence policy. 
        /// </summary>
        public ContainerType PolicyType
        {
            get { return myType; }
            // Only subclasses can set the container type, and it keeps its default until they do.
            protected set { myType = value; }
        }

        /// <summary>
        /// The base class never assigns this, so each subclass must set it before
        /// CreateNewContainer relies on it.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected IGenericFormatter myFormatter;

        /// <summary>
        /// Create a new container.
        /// </summary>
        /// <param name="context">Context of the container</param>
        /// <returns>A new container</returns>
        public abstract IPersistenceContainer CreateNewContainer(ContainerContext context);
        #endregion
    }
}
