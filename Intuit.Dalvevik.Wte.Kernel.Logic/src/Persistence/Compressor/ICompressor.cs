using System.Collections.Generic;

namespace Intuit.Dalvevik.Wte.Kernel.Logic.Persistence.Compressor
{
    /// <summary>
    /// Interfaces that handles compress and uncompress
    /// </summary>
    public interface ICompressor
    {
        /// <summary>
        /// Compress a list of files into a file.
        /// </summary>
        /// <param name="sourceFiles"> list of Source Files </param>
        /// <param name="destinationFile"> Target file that will contain the packed files </param>
        /// <param name="compressionLevel"> basically a binary flag with 1 indicating to compress 
        ///                                   and 0 indicating to store</param>
        void Pack(IList<string> sourceFiles, string destinationFile, int compressionLevel);

        /// <summary>
        /// Uncompress all the compressed files within the container.
        /// </summary>
        /// <param name="sourceFile"> sfile  that needs to be uncompressed </param>
        /// <param name="targetFolderName"> folder where files while be uncompressed </param>
        /// <returns> list of the uncompressed files</returns>
        IList<string> Unpack(string sourceFile, string targetFolderName);

        /// <summary>
        /// Uncompress a Defined files within the container.
        /// </summary>
        /// <param name="zipFile"> sfile  that needs to be uncompressed </param>
        /// <param name="targetFolderName"> folder where files while be uncompressed </param>
        /// <param name="fileToLookFor"> File name that needs to be uncompressed </param>
        /// <returns> return true if any file uncompressed false otherwise</returns>
        bool Unpack(string zipFile, string targetFolderName, string fileToLookFor);
    }
}
