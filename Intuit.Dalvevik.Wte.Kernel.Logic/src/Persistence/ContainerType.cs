namespace Intuit.Dalvevik.Wte.Kernel.Logic.Persistence
{
    /// <summary>
    /// enumeration to specify if it is saved as database or compressed file
    /// </summary>
    public enum ContainerType
    {
        /// <summary>
        /// enumeration value for compressed file container type
        /// </summary>
        File,
        /// <summary>
        /// enumeration value for XML database container type
        /// </summary>
        DataBase,
    }
}
