using System.Drawing;
using System.IO;
using Intuit.Dalvevik.Map;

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
        public Image FindImage(string imageIdOrFileName)
        {
            if (string.IsNullOrEmpty(imageIdOrFileName))
            {
                return null;
            }
            string[] candidates = Path.IsPathRooted(imageIdOrFileName)
                ? new string[] { imageIdOrFileName }
                : new string[] { PathFinder.GetCompleteExecutionPath(imageIdOrFileName),
                                 PathFinder.GetCompleteExecutionPath("local\\img\\" + imageIdOrFileName) };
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
