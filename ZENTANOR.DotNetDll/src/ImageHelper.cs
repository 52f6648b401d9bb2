/*
 * Produces thumbnails with System.Drawing. Each method sizes the thumbnail with
 * GetImagePercentSize, which shrinks the source to fit a box while keeping its aspect ratio and
 * never enlarges it, then draws the source with bicubic interpolation onto a new bitmap. The
 * GetThubmnailImage pair centre the result on a white, black-bordered square canvas; the
 * GetThumbnailImage and GetThumbnailStream variants use a canvas exactly the scaled size, filled
 * with a named colour. Results come back as an Image, a JPEG MemoryStream, or the path of a JPEG
 * saved under a new unique name in the source file's folder.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ZENTANOR.DotNetDll
{
    public static class ImageHelper
    {
        /// <summary>
        /// Returns a square bitmap of intImageSize pixels, or 300 when the size is zero or
        /// negative, with the scaled image centred on it; the image passed in is disposed, so the
        /// caller must not use it afterwards and owns the returned bitmap.
        /// </summary>
        public static Image GetThubmnailImage(Image image, int intImageSize)
        {
            if (intImageSize <= 0)
            {
                intImageSize = 300;
            }
            int iCurWidth = 0;
            int iCurHeight = 0;
            // Both limits equal the canvas side, so the scaled image always fits inside the
            // square.
            Size size = GetImagePercentSize(image, intImageSize, intImageSize);
            iCurWidth = size.Width;
            // For a 600x400 image and size 300 the scaled size is 300x200, so it is drawn at (0,
            // 50), leaving equal white bands above and below.
            iCurHeight = size.Height;

            //根据等比例缩略图图片编制位图
            Bitmap smallBitMap = new Bitmap(intImageSize, intImageSize);
            //创建一个画布
            using (Graphics gs = Graphics.FromImage(smallBitMap))
            {
                //填充背景颜色为白色
                gs.Clear(Color.White);

                //用矩形勾边
                Pen pen = new Pen(Color.Black, 1.0F);
                // Subtracting one keeps the right and bottom lines of the 1-pixel outline inside
                // the bitmap.
                gs.DrawRectangle(pen, 0, 0, intImageSize - 1, intImageSize - 1);

                //画的质量
                gs.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                //根据缩略图尺寸画图
                gs.DrawImage(image, new Rectangle(Math.Max((intImageSize - iCurWidth) / 2, 0), Math.Max((intImageSize - iCurHeight) / 2, 0), iCurWidth, iCurHeight), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
            }

            image.Dispose();
            return smallBitMap;
        }

        /// <summary>
        /// Draws the same bordered square thumbnail from a file, saves it as JPEG beside the source
        /// and returns the full path; unlike the four-argument string overload, exceptions reach
        /// the caller.
        /// </summary>
        public static string GetThubmnailImage(string strFileName, int intImageSize)
        {
            if (intImageSize <= 0)
            {
                intImageSize = 300;
            }
            // Image.FromFile keeps the file open until this block ends.
            using (Image image = Image.FromFile(strFileName))
            {
                int iCurWidth = 0;
                int iCurHeight = 0;
                Size size = GetImagePercentSize(image, intImageSize, intImageSize);
                iCurWidth = size.Width;
                iCurHeight = size.Height;
                //着重注意：一定要用using语句将图形对象包裹起来，因为using使用的对象是以继承自 System.IDisposible 接口(比如:Image、Bitmap等等非托管的，由微软明确表明类)；
                //另外try、catch、finally结构也可以达到相同的效果，并且可以处理异常，但前者写的代码的行数少
                using (Bitmap smallBitMap = new Bitmap(intImageSize, intImageSize))
                {
                    using (Graphics gs = Graphics.FromImage(smallBitMap))
                    {
                        //填充背景颜色为白色
                        gs.Clear(Color.White);

                        //用矩形勾边
                        Pen pen = new Pen(Color.Black, 1.0F);
                        gs.DrawRectangle(pen, 0, 0, intImageSize - 1, intImageSize - 1);

                        //画的质量
                        gs.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        //根据缩略图尺寸画图
                        gs.DrawImage(image, new Rectangle(Math.Max((intImageSize - iCurWidth) / 2, 0), Math.Max((intImageSize - iCurHeight) / 2, 0), iCurWidth, iCurHeight), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                        //保存图片
                        string ThumbnailImageFullPath = Path.GetDirectoryName(strFileName);
                        if (!ThumbnailImageFullPath.EndsWith("\\")) ThumbnailImageFullPath += "\\";
                        // A new GUID name per call means an earlier thumbnail is never
                        // overwritten.
                        ThumbnailImageFullPath = Path.Combine(ThumbnailImageFullPath, System.Guid.NewGuid().ToString() + ".jpg");
                        smallBitMap.Save(ThumbnailImageFullPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                        // Returning inside the using blocks still disposes the Graphics and the
                        // bitmap, after the file has been saved.
                        return ThumbnailImageFullPath;
                    }
                }
            }
        }//文件

        #region string to image

        /// <summary>
        /// 图像缩略图生成方法
        /// </summary>
        /// <param name="streamFile">文件流</param>
        /// <param name="intMaxWidth">生成的缩略图的宽度</param>
        /// <param name="intMaxHeight">生成的缩略图的高度</param>
        /// <returns>返回缩略图的内存流</returns>
        public static MemoryStream GetThumbnailStream(Stream streamFile, int intMaxWidth, int intMaxHeight, string BgColor)
        {
            // Image.FromStream normally needs its stream to stay open for the image's lifetime.
            // Here the stream is closed straight after loading, so only a copy made before that
            // is read below.
            using (Image loadedImg = Image.FromStream(streamFile))
            using (Image sourceImg = new Bitmap(loadedImg))
            {
                // The caller's stream is closed and disposed here and cannot be used after the
                // call.
                streamFile.Close();
                streamFile.Dispose();
                int intWidth = 0;
                int intHeight = 0;
                // The canvas is exactly the scaled size, so there is no padding; the background
                // colour shows only through transparent pixels of the source.
                Size size = GetImagePercentSize(sourceImg, intMaxWidth, intMaxHeight);
                intWidth = size.Width;
                intHeight = size.Height;
                using (Bitmap targetPic = new Bitmap(intWidth, intHeight))
                {
                    using (Graphics g = Graphics.FromImage(targetPic))
                    {
                        Color color;
                        // Color.FromName gives a colour with all ARGB components 0 for a name it
                        // does not know; null falls back to white.
                        if (BgColor == null) color = Color.FromName("white"); else color = Color.FromName(BgColor);
                        g.Clear(color); //背景色 ranges in enum color
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        g.DrawImage(sourceImg, new Rectangle(0, 0, intWidth, intHeight),
                            new Rectangle(0, 0, sourceImg.Width, sourceImg.Height),
                            GraphicsUnit.Pixel);

                        MemoryStream ms = new MemoryStream();
                        targetPic.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                        ms.Flush();
                        // Save leaves Position after the JPEG data, so a reader must set Position
                        // back to 0; the caller owns and disposes the stream.
                        return ms;
                    }
                }
            }
        }

        /// <summary>
        /// 图像缩略图生成方法
        /// </summary>
        /// <param name="intMaxWidth">生成的缩略图的宽度</param>
        /// <param name="intMaxHeight">生成的缩略图的高度</param>
        /// <returns>返回生成的缩略图</returns>
        public static Image GetThumbnailImage(Image sourceImg, int intMaxWidth, int intMaxHeight, string BgColor)
        {
            int intWidth = 0;
            int intHeight = 0;
            Size size = GetImagePercentSize(sourceImg, intMaxWidth, intMaxHeight);
            intWidth = size.Width;
            intHeight = size.Height;
            // The caller owns the returned bitmap, and sourceImg is neither changed nor disposed.
            Bitmap targetPic = new Bitmap(intWidth, intHeight);
            using (Graphics g = Graphics.FromImage(targetPic))
            {
                Color color;
                if (BgColor == null) color = Color.FromName("white"); else color = Color.FromName(BgColor);
                g.Clear(color); //背景色 ranges in enum color
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(sourceImg, new Rectangle(0, 0, intWidth, intHeight),
                    new Rectangle(0, 0, sourceImg.Width, sourceImg.Height),
                    GraphicsUnit.Pixel);
                // Returning inside the using disposes only the Graphics, not the bitmap.
                return targetPic;
            }
        }

        /// <summary>
        /// 图像缩略图生成方法
        /// </summary>
        /// <param name="streamFile">文件流</param>
        /// <param name="intMaxWidth">生成的缩略图的宽度</param>
        /// <param name="intMaxHeight">生成的缩略图的高度</param>
        /// <returns>返回生成的缩略图</returns>
        public static Image GetThumbnailImage(Stream streamFile, int intMaxWidth, int intMaxHeight, string BgColor)
        {
            using (Image loadedImg = Image.FromStream(streamFile))
            using (Image sourceImg = new Bitmap(loadedImg))
            {
                // Like GetThumbnailStream this closes the caller's stream, but it returns the
                // bitmap itself, which no longer depends on the stream.
                streamFile.Close();
                streamFile.Dispose();
                int intWidth = 0;
                int intHeight = 0;
                Size size = GetImagePercentSize(sourceImg, intMaxWidth, intMaxHeight);
                intWidth = size.Width;
                intHeight = size.Height;
                Bitmap targetPic = new Bitmap(intWidth, intHeight);
                using (Graphics g = Graphics.FromImage(targetPic))
                {
                    Color color;
                    if (BgColor == null) color = Color.FromName("white"); else color = Color.FromName(BgColor);
                    g.Clear(color); //背景色 ranges in enum color
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.DrawImage(sourceImg, new Rectangle(0, 0, intWidth, intHeight),
                        new Rectangle(0, 0, sourceImg.Width, sourceImg.Height),
                        GraphicsUnit.Pixel);
                    return targetPic;
                }
            }
        }

        /// <summary>
        /// 图像缩略图生成方法
        /// </summary>
        /// <param name="strFileName">文件路径</param>
        /// <param name="intMaxWidth">生成的缩略图的宽度</param>
        /// <param name="intMaxHeight">生成的缩略图的高度</param>
        /// <returns>返回缩略图的文件路径，失败时返回空字符串</returns>
        public static string GetThumbnailImage(string strFileName, int intMaxWidth, int intMaxHeight, string BgColor)
        {
            try
            {
                // The stream stays open while sourceImg is used, since an image loaded from a
                // stream reads from it.
                using (Stream steam = File.OpenRead(strFileName))
                {
                    using (Image sourceImg = Image.FromStream(steam))
                    {
                        int intWidth = 0;
                        int intHeight = 0;
                        Size size = GetImagePercentSize(sourceImg, intMaxWidth, intMaxHeight);
                        intWidth = size.Width;
                        intHeight = size.Height;
                        using (Bitmap targetPic = new Bitmap(intWidth, intHeight))
                        {
                            using (Graphics g = Graphics.FromImage(targetPic))
                            {
                                Color color;
                                if (BgColor == null) color = Color.FromName("white"); else color = Color.FromName(BgColor);
                                g.Clear(color); //背景色 ranges in enum color
                                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                                g.DrawImage(sourceImg, new Rectangle(0, 0, intWidth, intHeight),
                                    new Rectangle(0, 0, sourceImg.Width, sourceImg.Height),
                                    GraphicsUnit.Pixel);
                                //保存图片
                                string ThumbnailImageFullPath = Path.GetDirectoryName(strFileName);
                                if (!ThumbnailImageFullPath.EndsWith("\\")) ThumbnailImageFullPath += "\\";
                                // The file name is PubMethod.CreateGuidKey plus a .jpg extension,
                                // in the source file's folder.
                                ThumbnailImageFullPath = Path.Combine(ThumbnailImageFullPath, PubMethod.CreateGuidKey() + ".jpg");
                                targetPic.Save(ThumbnailImageFullPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                                return ThumbnailImageFullPath;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure, such as a missing file, an unreadable image or a failed save,
                // returns string.Empty instead of throwing.
                return string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// 计算图片按比例缩小到可用区域内的大小，不经过复杂的算法，速度快且效果还行
        /// </summary>
        /// <param name="image">原始图片</param>
        /// <param name="intAvailWidth">可用宽度</param>
        /// <param name="intAvailHeight">可用高度</param>
        /// <returns>根据可用宽度和可用高度得出的按比例缩小后的图片的大小</returns>
        public static Size GetImagePercentSize(Image image, int intAvailWidth, int intAvailHeight)
        {
            Size returnSize = new Size();

            //原始图片宽高
            int intOriWidth = image.Width;
            int intOriHeight = image.Height;

            //可用宽高
            int intCanUseWidth = intAvailWidth;
            // The box is not checked: a 0x0 box gives rates of 0 and a 0x0 size, which the Bitmap
            // constructor in the callers rejects with ArgumentException.
            int intCanUseHeight = intAvailHeight;

            //可用宽度、高度都大于原始图片宽度、高度
            if (intOriWidth <= intCanUseWidth && intOriHeight <= intCanUseHeight)
            {
                // An image that already fits keeps its own size and is never enlarged: 200x100 in
                // a 300x300 box stays 200x100.
                returnSize.Width = intOriWidth;
                returnSize.Height = intOriHeight;
                return returnSize;
            }//可用宽度、高度都小于原始图片宽度、高度
            else if (intOriWidth > intCanUseWidth && intOriHeight > intCanUseHeight)
            {
                //计算宽度比例
                double dbWidthRate = intCanUseWidth / (intOriWidth * 1.0);
                //计算高度比例
                double dbHeightRate = intCanUseHeight / (intOriHeight * 1.0);

                //宽度比例大于高度比例
                if (dbWidthRate > dbHeightRate)
                {
                    // The smaller rate keeps both sides inside the box: 400x600 in 300x300 gives
                    // rates 0.75 and 0.5, so 0.5 is applied for 200x300.
                    returnSize.Width = (Int32)(intOriWidth * dbHeightRate);
                    returnSize.Height = (Int32)(intOriHeight * dbHeightRate);
                }
                else
                {
                    // Equal rates also land here; 600x400 in 300x300 gives 0.5 and 0.75, so 0.5
                    // yields 300x200.
                    returnSize.Width = (Int32)(intOriWidth * dbWidthRate);
                    // The Int32 cast truncates: 1000x333 in 300x300 uses 0.3, so the height 99.9
                    // becomes 99.
                    returnSize.Height = (Int32)(intOriHeight * dbWidthRate);
                }
                return returnSize;
            }//原始图片高度大于可用高度
            else if (intOriWidth <= intCanUseWidth)
            {
                //计算高度比例
                double dbHeightRate = intCanUseHeight / (intOriHeight * 1.0);

                // Only the height is too large, so the height rate alone is used: 100x400 in
                // 300x300 scales by 0.75 to 75x300.
                returnSize.Width = (Int32)(intOriWidth * dbHeightRate);
                returnSize.Height = (Int32)(intOriHeight * dbHeightRate);
                return returnSize;
            }//原始图片宽度大于可用宽度
            else if (intOriHeight <= intCanUseHeight)
            {
                //计算宽度比例
                double dbWidthRate = intCanUseWidth / (intOriWidth * 1.0);

                // Only the width is too large: 400x100 in 300x300 scales by 0.75 to 300x75.
                returnSize.Width = (Int32)(intOriWidth * dbWidthRate);
                returnSize.Height = (Int32)(intOriHeight * dbWidthRate);
                return returnSize;
            }//其他情况保持原始大小
            else
            {
                returnSize.Width = intOriWidth;
                returnSize.Height = intOriHeight;
                return returnSize;
            }
        }
    }
}
