using System.Drawing;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms.Shell
{
    /// <summary>
    /// Small images of the file browser: a folder and a file sign.
    /// </summary>
    public static class ShellImageList
    {
        private static ImageList smallImageList;

        public static void SetSmallImageList(TreeView treeView)
        {
            if (smallImageList == null)
            {
                smallImageList = new ImageList();
                smallImageList.ImageSize = new Size(16, 16);
                smallImageList.Images.Add(CreateImage(Color.Goldenrod, 2, 4, 12, 9));
                smallImageList.Images.Add(CreateImage(Color.White, 3, 1, 10, 14));
            }
            treeView.ImageList = smallImageList;
        }

        private static Bitmap CreateImage(Color fill, int x, int y, int width, int height)
        {
            Bitmap bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Brush brush = new SolidBrush(fill))
            {
                g.FillRectangle(brush, x, y, width, height);
                g.DrawRectangle(Pens.Gray, x, y, width, height);
            }
            return bmp;
        }
    }
}
