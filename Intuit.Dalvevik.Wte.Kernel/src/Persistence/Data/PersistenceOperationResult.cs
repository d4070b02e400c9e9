namespace Intuit.Dalvevik.Wte.Kernel.Persistence.Data
{
    /// <summary>
    /// The outcome of an operation on a container.
    /// </summary>
    public class PersistenceOperationResult
    {
        /// <summary>
        /// NotSet until the operation reports success or failure.
        /// </summary>
        public enum Status
        {
            NotSet = 0,
            Success,
            Failed
        }

        private string myContainerKey;

        public PersistenceOperationResult(string containerKey)
        {
            myContainerKey = containerKey;
        }

        public string ContainerKey
        {
            get { return myContainerKey; }
        }

        public Status OperationResult { get; set; }

        public string Message { get; set; }
    }
}
