namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>Common interface that all Jalrato Incident objects implement. To be implemented by runtime environments.</summary>
    /// <remarks>Common interface that all Jalrato Incident objects implement. To be implemented by runtime environments.</remarks>
    public interface ISpcfIncident
    {
        /// <summary>
        /// Together with Message and Priority, this is what every incident must expose, whether or
        /// not it is an exception.
        /// </summary>
        string OperationalId { get; }

        string Message { get; }

        SpcfPriority Priority { get; }
    }
}
