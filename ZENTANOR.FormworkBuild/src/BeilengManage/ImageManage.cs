using System.Collections.Generic;
using System.Drawing;

namespace ZENTANOR.FormworkBuild.BeilengManage
{
    /// <summary>
    /// 背楞预览图：模板轮廓按比例缩放，竖背楞、横背楞按累计间距画线，穿墙孔画在模板半高处
    /// </summary>
    public class ImageManage
    {
        private readonly BeilengInfoForm m_Form;

        public ImageManage(BeilengInfoForm form)
        {
            this.m_Form = form;
        }

        public Image GetBeilengImage()
        {
            int imgWidth = System.Math.Max(m_Form.ImageWidth, 1);
            int imgHeight = System.Math.Max(m_Form.ImageHeight, 1);
            Bitmap bmp = new Bitmap(imgWidth, imgHeight);
            double width = m_Form.TempletWidth;
            double height = m_Form.TempletHeight;
            if (width <= 0 || height <= 0)
            {
                return bmp;
            }
            const int margin = 10;
            double scale = System.Math.Min((imgWidth - 2 * margin) / width, (imgHeight - 2 * margin) / height);
            if (scale <= 0)
            {
                return bmp;
            }
            float w = (float)(width * scale);
            float h = (float)(height * scale);
            float left = (imgWidth - w) / 2;
            float top = (imgHeight - h) / 2;
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.DrawRectangle(Pens.Black, left, top, w, h);
                // 竖背楞：自左向右
                foreach (double x in Accumulate(m_Form.GetTxtShuSpace()))
                {
                    if (x > 0 && x < width) g.DrawLine(Pens.Blue, left + (float)(x * scale), top, left + (float)(x * scale), top + h);
                }
                // 横背楞：自下向上
                foreach (double y in Accumulate(m_Form.GetTxtHengSpace()))
                {
                    if (y > 0 && y < height) g.DrawLine(Pens.Green, left, top + h - (float)(y * scale), left + w, top + h - (float)(y * scale));
                }
                // 穿墙孔
                foreach (double x in Accumulate(m_Form.GetTxtHoleSpace()))
                {
                    if (x > 0 && x < width) g.FillEllipse(Brushes.Red, left + (float)(x * scale) - 2, top + h / 2 - 2, 4, 4);
                }
            }
            return bmp;
        }

        private static IEnumerable<double> Accumulate(List<double> spaces)
        {
            double sum = 0;
            foreach (double space in spaces)
            {
                sum += space;
                yield return sum;
            }
        }
    }
}
