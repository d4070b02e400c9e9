using System;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// A version number of the form major.minor.release.patch, as the parts the platform reads.
    /// Instances come from the factory.
    /// </summary>
    public abstract class SpcfVersion
    {
        public static SpcfVersion CreateInstance(String ver)
        {
            return SpcfFactory.Instance.CreateVersion(ver);
        }

        public abstract String Major
        {
            get;
        }

        public abstract String Minor
        {
            get;
        }

        /// <summary>
        /// The major and minor parts together, e.g. "2.0".
        /// </summary>
        public abstract String MajorAndMinor
        {
            get;
        }

        public abstract String Release
        {
            get;
        }

        public abstract String Patch
        {
            get;
        }
    }
}
