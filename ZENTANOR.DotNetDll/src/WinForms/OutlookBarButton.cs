/*
 * Describes one button that an OutlookBar draws: its text, image, tag and enabled state, and how
 * to paint it. Colors, font, width and button height all come from the parent bar. Setting Text or
 * Image invalidates the parent so it repaints, while Enabled and Tag change silently. The
 * parameterless constructor gives the button its own new OutlookBar, and the internal Parent
 * setter lets the owning bar attach it to itself.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace ZENTANOR.DotNetDll.WinForms
{
    public class OutlookBarButton
    {
        /// <summary>
        /// The image that will be displayed on the button
        /// </summary>
        [Category("Data")]
        [Description("The image that will be displayed on the button")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                // The Image setter, the Text setter and PaintButton all use parent directly, so
                // they need a non-null parent.
                parent.Invalidate();
            }
        }
        protected Image image;

        /// <summary>
        /// User-defined data to be associated with the button
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category ("Appearance")]
        [Description("User-defined data to be associated with the button")]
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }
        protected object tag;

        /// <summary>
        /// Indicates wether the button is enabled
        /// </summary>
        [Category ("Behavior")]
        [Description("Indicates wether the button is enabled")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Enabled
        {
            get { return enabled; }
            // Changing Enabled does not invalidate the parent, so the new look appears only at the
            // parent's next repaint.
            set { enabled = value; }
        }

        /// <summary>
        /// The parent OutlookBar
        /// </summary>
        protected OutlookBar parent;

        //* Constructor *
        private bool enabled = true;
        public OutlookBarButton()
        {
            // A fresh bar is created so the button always has a parent; the owning bar can replace
            // it through the Parent property.
            parent = new OutlookBar();
            text = "";
        }
        public OutlookBarButton(OutlookBar parent)
        {
            this.parent = parent;
            text = "";
        }

        internal OutlookBar Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        protected string text;
        /// <summary>
        /// The text that will be displayed on the button
        /// </summary>
        [Category ("Appearance")]
        [Description("The text that will be displayed on the button")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                parent.Invalidate();
            }
        }

        protected int height;
        public int Height
        {
            get
            {
                // Height and Width fall back to fixed sizes when there is no parent.
                if (parent != null)
                    return parent.ButtonHeight;
                else
                    return 30;
            }
        }

        public int Width
        {
            get
            {
                // The button is two pixels narrower than the bar; a bar 200 wide gives buttons 198
                // wide.
                if (parent != null)
                    return parent.Width - 2;
                else
                    return 60;
            }
        }

        public void PaintButton(Graphics graphics, int x, int y, bool IsSelected, bool IsHovering)
        {
            Brush brush;

            Rectangle gradientArea = new Rectangle(0, y, Width, Height);
            if (enabled)
            {
                // At 90 degrees the gradient runs from top to bottom; selected-and-hovered swaps
                // the selected colors, plain hover uses the hover pair, and a disabled button
                // always gets the normal colors whatever the selection or hover state.
                if (IsSelected)
                {
                    if (IsHovering)
                        brush = new LinearGradientBrush(gradientArea, parent.GradientButtonSelectedDark, parent.GradientButtonSelectedLight, 90f);
                    else
                        brush = new LinearGradientBrush(gradientArea, parent.GradientButtonSelectedLight, parent.GradientButtonSelectedDark, 90f);
                }
                else
                {
                    if (IsHovering)
                        brush = new LinearGradientBrush(gradientArea, parent.GradientButtonHoverLight, parent.GradientButtonHoverDark, 90f);
                    else
                        brush = new LinearGradientBrush(gradientArea, parent.GradientButtonNormalLight, parent.GradientButtonNormalDark, 90f);
                }
            }
            else
                brush = new LinearGradientBrush(gradientArea, parent.GradientButtonNormalLight, parent.GradientButtonNormalDark, 90f);
            graphics.FillRectangle(brush, x, y, Width, Height);
            // The gradient brush is created per paint and disposed here, while the shared
            // Brushes.Black used for text is not disposed.
            brush.Dispose();

            if (text.Length > 0)
                graphics.DrawString(Text, parent.Font, Brushes.Black, 36, y + Height / 2 - parent.Font.Height / 2);
            if (image != null)
                graphics.DrawImage(image, 18 - image.Width / 2, y + Height / 2 - image.Height / 2, image.Width, image.Height);
        }
    }
}
