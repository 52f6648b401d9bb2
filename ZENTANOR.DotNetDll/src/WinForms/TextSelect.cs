using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// A text box with a "..." button at its right end.
    /// </summary>
    public class TextSelect : UserControl
    {
        public TextSelect()
        {
            this.ButtonCtrl = new Button();
            this.ButtonCtrl.Text = "...";
            this.ButtonCtrl.Width = 24;
            this.ButtonCtrl.Dock = DockStyle.Right;
            this.TextBoxCtrl = new TextBox();
            this.TextBoxCtrl.Dock = DockStyle.Fill;
            this.Height = this.TextBoxCtrl.Height;
            this.Controls.Add(this.TextBoxCtrl);
            this.Controls.Add(this.ButtonCtrl);
        }

        public TextBox TextBoxCtrl { get; private set; }

        public Button ButtonCtrl { get; private set; }
    }
}
