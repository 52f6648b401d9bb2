// Plain stand-in of the few WPF imaging types (PresentationCore) that the add-in's ribbon code
// makes: Mono has no WPF. The host serves this assembly for "PresentationCore" through
// AppDomain.AssemblyResolve (see Host), which is only asked when no real
// PresentationCore loads. An image only keeps its file's Uri; the host's ribbon draws that file.
using System;

namespace System.Windows.Media
{
    public abstract class ImageSource
    {
    }
}

namespace System.Windows.Media.Imaging
{
    public abstract class BitmapSource : ImageSource
    {
    }

    public class BitmapImage : BitmapSource
    {
        public BitmapImage()
        {
        }

        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
        }

        public Uri UriSource { get; set; }
    }
}
