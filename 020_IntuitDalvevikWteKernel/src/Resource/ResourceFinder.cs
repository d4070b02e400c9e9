using System.Drawing;
using System.IO;

namespace Intuit.Dalvevik.Wte.Kernel.Resource
{
    /// <summary>
    /// Finds the images that content and stylesheets name.
    /// </summary>
    public interface IResourceFinder
    {
        /// <summary>
        /// The image with the id or file name; null when there is none.
        /// </summary>
        Image FindImage(string imageIdOrFileName);
    }

    /// <summary>
    /// Finds images as files: a full path as it is, a relative one in the program's folder, then
    /// in the program's image folder local\img.
    /// </summary>
    public class ResourceFinder : IResourceFinder
    {
        private static readonly string ProgramFolder =
            Path.GetDirectoryName(typeof(ResourceFinder).Assembly.Location);

        public Image FindImage(string imageIdOrFileName)
        {
            if (string.IsNullOrEmpty(imageIdOrFileName))
            {
                return null;
            }
            string name = imageIdOrFileName.Replace('\\', Path.DirectorySeparatorChar);
            string[] candidates = Path.IsPathRooted(name)
                ? new string[] { name }
                : new string[] { Path.Combine(ProgramFolder, name), Path.Combine(Path.Combine(Path.Combine(ProgramFolder, "local"), "img"), name) };
            foreach (string candidate in candidates)
            {
                if (File.Exists(candidate))
                {
                    return Image.FromFile(candidate);
                }
            }
            return null;
        }
    }
}
