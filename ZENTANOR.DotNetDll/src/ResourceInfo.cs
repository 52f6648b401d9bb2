/*
 * Loads strings, icons and bitmaps by name from file-based .resources data in a directory, and
 * offers a shared Default instance rooted at AppBaseInfo.AppRunPath. The ResourceManager is
 * created lazily by the Resource property, which every loader goes through. Each loader swallows
 * exceptions and returns an empty string or null image instead of throwing. The sized icon and
 * bitmap loaders first fetch the plain resource and then resize it.
 */
using System.Drawing;
using System.Resources;

namespace ZENTANOR.DotNetDll
{
    public class ResourceInfo
    {
        /// <summary>
        /// Created on the first read of Default and reused afterwards.
        /// </summary>
        private static ResourceInfo _Default;
        private string baseName;
        private string resourceDir;
        private ResourceManager m_Resource;
        private Icon m_AppIcon;

        public static ResourceInfo Default
        {
            get
            {
                if (_Default == null)
                {
                    _Default = new ResourceInfo("ZENTANOR.Resource", AppBaseInfo.AppRunPath);
                }
                return _Default;
            }
        }

        public ResourceInfo(string baseName, string resourceDir)
        {
            this.baseName = baseName;
            this.resourceDir = resourceDir;
        }

        private ResourceManager Resource
        {
            get
            {
                // If CreateFileBasedResourceManager throws, the field stays null and creation is
                // tried again on the next access. The loaders then hit a NullReferenceException
                // that their own catch blocks absorb.
                if (m_Resource == null)
                {
                    try
                    {
                        m_Resource = ResourceManager.CreateFileBasedResourceManager(baseName, resourceDir, null);
                    }
                    catch
                    {
                    }
                }
                return m_Resource;
            }
        }

        /// <summary>
        /// Returns an empty string, never null, when the name is missing or the resource manager
        /// could not be created.
        /// </summary>
        public string LoadString(string Name)
        {
            string Result = string.Empty;
            try
            {
                Result = Resource.GetString(Name);
                if (Result == null)
                {
                    Result = string.Empty;
                }
            }
            catch
            {
            }
            return Result;
        }

        /// <summary>
        /// Null when the name is missing or the stored object is not an Icon, because the as cast
        /// yields null instead of throwing.
        /// </summary>
        public Icon LoadIcon(string IconName)
        {
            Icon Result = null;
            try
            {
                Result = Resource.GetObject(IconName) as Icon;
            }
            catch
            {
            }
            return Result;
        }

        /// <summary>
        /// If the lookup yields null, the Icon constructor throws and null is returned. If resizing
        /// fails for another reason, the unsized icon already in Result is returned.
        /// </summary>
        public Icon LoadIcon(string IconName, int Height, int Width)
        {
            Icon Result = null;
            try
            {
                Result = Resource.GetObject(IconName) as Icon;
                // Icon's constructor takes width before height.
                Result = new Icon(Result, Width, Height);
            }
            catch
            {
            }
            return Result;
        }

        public Icon LoadIcon16(string IconName)
        {
            return LoadIcon(IconName, 16, 16);
        }

        public Icon LoadIcon24(string IconName)
        {
            return LoadIcon(IconName, 24, 24);
        }

        public Icon LoadIcon32(string IconName)
        {
            return LoadIcon(IconName, 32, 32);
        }

        /// <summary>
        /// Falls back to loading the same name as an icon and converting it. When neither exists,
        /// icon is null, ToBitmap throws, and the catch returns null.
        /// </summary>
        public Bitmap LoadBitmap(string BitmapName)
        {
            Bitmap Result = null;
            try
            {
                Result = Resource.GetObject(BitmapName) as Bitmap;
                if (Result == null)
                {
                    Icon icon = LoadIcon(BitmapName);
                    Result = icon.ToBitmap();
                }
            }
            catch
            {
            }
            return Result;
        }

        /// <summary>
        /// Resizes whatever LoadBitmap found; when that is null the Bitmap constructor throws and
        /// null comes back. On any other resize failure the unsized bitmap is returned.
        /// </summary>
        public Bitmap LoadBitmap(string BitmapName, int Height, int Width)
        {
            Bitmap Result = null;
            try
            {
                Result = LoadBitmap(BitmapName);
                // Bitmap's constructor takes width before height.
                Result = new Bitmap(Result, Width, Height);
            }
            catch
            {
            }
            return Result;
        }

        public Icon AppIcon
        {
            get
            {
                // The icon is cached only once a non-null one loads, so a null result is looked up
                // again on every access.
                if (m_AppIcon == null)
                {
                    try
                    {
                        m_AppIcon = LoadIcon("");
                    }
                    catch
                    {
                    }
                }
                return m_AppIcon;
            }
        }
    }
}
