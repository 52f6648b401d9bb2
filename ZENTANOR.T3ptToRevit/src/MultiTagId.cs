using Autodesk.Revit.DB;

namespace ZENTANOR.T3ptToRevit
{
     /// <summary>
     /// 用于依次添加含有配筋信息的多类别标记
     /// </summary>
    public class MultiTagId
    {
        public ElementId V { get; set; }
        public ElementId I { get; set; }
        public ElementId IH { get; set; }

    }
}
