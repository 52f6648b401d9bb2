namespace ZENTANOR.T3ptToRevit.BusinessDeal.DataCenter
{
    /// <summary>
    /// 结构文件中的一根杆件（ELEMENT行）：编号、类型、材料、截面、两端点、转角与凸度
    /// </summary>
    public class ElementData
    {
        public int Id { get; set; }
        public string TypeId { get; set; }
        public string Material { get; set; }
        public string Section { get; set; }
        public string StartPt { get; set; }
        public string EndPt { get; set; }
        public double Angle { get; set; }
        public double Bulge { get; set; }
    }
}
