using System.Drawing;
using System.Windows.Forms;

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation
{
    /// <summary>
    /// Shows the image a content control names by its image id (see ImageControlPropertySetter),
    /// at the image's own size.
    /// </summary>
    public class ImageControl : PictureBox
    {
        public ImageControl()
        {
            SizeMode = PictureBoxSizeMode.AutoSize;
        }

        public void SetImage(Image image)
        {
            Image = image;
        }
    }
}
