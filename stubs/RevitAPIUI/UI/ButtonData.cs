// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Windows.Media;

namespace Autodesk.Revit.UI
{
    public abstract class ButtonData : RibbonItemData
    {
        protected ButtonData(string name, string text) : base(name)
        {
            Text = text;
        }

        public string Text { get; set; }

        // Kept as object, so the type loads where WPF is missing (under Mono); only the
        // property accessors need it.
        internal object image;
        internal object largeImage;

        public ImageSource Image { get { return (ImageSource)image; } set { image = value; } }
        public ImageSource LargeImage { get { return (ImageSource)largeImage; } set { largeImage = value; } }
    }
}
