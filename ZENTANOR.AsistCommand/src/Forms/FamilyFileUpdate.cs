using System.Drawing;
using System.Windows.Forms;

namespace Zentanor.AsistCommand.Forms
{
    /// <summary>
    /// 升级族文件：选择源文件夹与目标文件夹
    /// </summary>
    public class FamilyFileUpdate : Form
    {
        private TextBox txtSource;
        private TextBox txtDestion;

        public FamilyFileUpdate()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtSource = new TextBox { Name = "txtSource", Location = new Point(90, 12), Size = new Size(250, 21) };
            this.txtDestion = new TextBox { Name = "txtDestion", Location = new Point(90, 42), Size = new Size(250, 21) };
            Button btnSource = new Button { Name = "btnSource", Text = "...", Location = new Point(346, 11), Size = new Size(30, 23) };
            Button btnDestion = new Button { Name = "btnDestion", Text = "...", Location = new Point(346, 41), Size = new Size(30, 23) };
            btnSource.Click += (s, e) => BrowseFolder(txtSource);
            btnDestion.Click += (s, e) => BrowseFolder(txtDestion);
            Button btnOK = new Button { Name = "btnOK", Text = "确定", Location = new Point(220, 75), DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new Point(301, 75), DialogResult = DialogResult.Cancel };
            this.Controls.AddRange(new Control[] {
                new Label { Text = "源文件夹", Location = new Point(12, 15), AutoSize = true }, txtSource, btnSource,
                new Label { Text = "目标文件夹", Location = new Point(12, 45), AutoSize = true }, txtDestion, btnDestion,
                btnOK, btnCancel });
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(388, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FamilyFileUpdate";
            this.Text = "升级族文件";
        }

        private void BrowseFolder(TextBox textBox)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = textBox.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) textBox.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// 源文件夹
        /// </summary>
        public string SourcePath
        {
            get { return txtSource.Text; }
        }

        /// <summary>
        /// 目标文件夹（保持源文件夹下的子文件夹结构）
        /// </summary>
        public string DestionPath
        {
            get { return txtDestion.Text; }
        }
    }
}
