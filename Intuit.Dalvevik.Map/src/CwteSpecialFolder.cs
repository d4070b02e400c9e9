namespace Intuit.Dalvevik.Map
{
    /// <summary>
    /// System folders PathFinder.GetAbsolutePath resolves.
    /// </summary>
    public enum CwteSpecialFolder
    {
        /// <summary>
        /// The current user's local (non-roaming) application data.
        /// </summary>
        LocalUserApplicationData
    }
}
