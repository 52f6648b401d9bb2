using System.Windows.Forms;

namespace ZENTANOR.FormworkBuild.PartManage
{
    /// <summary>
    /// 墙角模（阳角）布置设置：角模布置设置，另可选择与模板匹配
    /// </summary>
    public class CornerBoardXCreate : CornerBoardCreate
    {
        private CheckBox chkMatch;

        public CornerBoardXCreate()
        {
            this.chkMatch = new CheckBox { Name = "chkMatch", Text = "与模板匹配", AutoSize = true, Location = new System.Drawing.Point(12, this.ClientSize.Height + 4) };
            this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, this.ClientSize.Height + 28);
            this.Controls.Add(this.chkMatch);
            this.Name = "CornerBoardXCreate";
        }

        /// <summary>
        /// 是否与模板匹配
        /// </summary>
        public bool IsMatch
        {
            get { return chkMatch.Checked; }
        }
    }
}
