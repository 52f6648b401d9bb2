// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Windows.Media;

namespace Autodesk.Revit.UI
{
    public abstract class RibbonButton : RibbonItem
    {
        protected RibbonButton(ButtonData data) : base(data)
        {
            ItemText = data.Text;
            image = data.image;
            largeImage = data.largeImage;
        }

        // Kept as object, so the type loads where WPF is missing (under Mono).
        private object image;
        private object largeImage;

        public ImageSource Image { get { return (ImageSource)image; } set { image = value; } }
        public ImageSource LargeImage { get { return (ImageSource)largeImage; } set { largeImage = value; } }
    }
}
