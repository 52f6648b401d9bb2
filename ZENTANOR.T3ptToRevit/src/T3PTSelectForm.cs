using System.Collections.Generic;
using System.Windows.Forms;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 模型导入的构件选择窗口：截面选择窗口加上“使用当前项目标高”的选项
    /// </summary>
    public class T3PTSelectForm : SectionSelectForm
    {
        private CheckBox chkUseNowLevel;

        public T3PTSelectForm(List<EntityData> entityList) : base(entityList)
        {
            IsExisData = entityList != null && entityList.Count > 0;
            chkUseNowLevel = new CheckBox();
            chkUseNowLevel.Name = "chkUseNowLevel";
            chkUseNowLevel.Text = "使用当前项目标高";
            chkUseNowLevel.AutoSize = true;
            chkUseNowLevel.Dock = DockStyle.Bottom;
            Controls.Add(chkUseNowLevel);
        }

        /// <summary>
        /// 是否有可导入的数据
        /// </summary>
        public bool IsExisData { get; private set; }

        /// <summary>
        /// 是否使用当前项目标高（不按导入的楼层建立标高）
        /// </summary>
        public bool IsUseNowLevel { get { return chkUseNowLevel.Checked; } }
    }
}
