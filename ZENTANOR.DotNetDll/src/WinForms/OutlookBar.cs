using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// A column of OutlookBarButtons stacked from the top; a click selects a button.
    /// </summary>
    public class OutlookBar : Control
    {
        private readonly List<OutlookBarButton> buttons = new List<OutlookBarButton>();
        private int selectedIndex = -1;
        private int hoverIndex = -1;

        public OutlookBar()
        {
            this.ButtonHeight = 30;
            this.GradientButtonNormalLight = Color.FromArgb(227, 239, 255);
            this.GradientButtonNormalDark = Color.FromArgb(175, 210, 255);
            this.GradientButtonHoverLight = Color.FromArgb(255, 255, 220);
            this.GradientButtonHoverDark = Color.FromArgb(247, 192, 91);
            this.GradientButtonSelectedLight = Color.FromArgb(252, 213, 128);
            this.GradientButtonSelectedDark = Color.FromArgb(245, 153, 52);
            this.DoubleBuffered = true;
        }

        public int ButtonHeight { get; set; }

        public Color GradientButtonNormalLight { get; set; }
        public Color GradientButtonNormalDark { get; set; }
        public Color GradientButtonHoverLight { get; set; }
        public Color GradientButtonHoverDark { get; set; }
        public Color GradientButtonSelectedLight { get; set; }
        public Color GradientButtonSelectedDark { get; set; }

        /// <summary>
        /// Raised when an enabled button is clicked; the button is the sender.
        /// </summary>
        public event EventHandler ButtonClicked;

        public void AddButton(OutlookBarButton button)
        {
            button.Parent = this;
            buttons.Add(button);
            this.Invalidate();
        }

        public OutlookBarButton SelectedButton
        {
            get { return selectedIndex >= 0 ? buttons[selectedIndex] : null; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < buttons.Count; i++)
            {
                buttons[i].PaintButton(e.Graphics, 1, i * ButtonHeight, i == selectedIndex, i == hoverIndex);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int index = IndexAt(e.Y);
            if (index != hoverIndex)
            {
                hoverIndex = index;
                this.Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hoverIndex = -1;
            this.Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int index = IndexAt(e.Y);
            if (index >= 0 && buttons[index].Enabled)
            {
                selectedIndex = index;
                this.Invalidate();
                if (ButtonClicked != null)
                {
                    ButtonClicked(buttons[index], EventArgs.Empty);
                }
            }
        }

        private int IndexAt(int y)
        {
            int index = y / Math.Max(1, ButtonHeight);
            return y >= 0 && index < buttons.Count ? index : -1;
        }
    }
}
