namespace ZENTANOR.FenlabexToRevit.Beam
{
    /// <summary>
    /// 钢筋布置规则（写入 REBAR_ELEM_LAYOUT_RULE）：单根，或按最大间距布置多根
    /// </summary>
    public enum NumberType
    {
        Single = 0,
        MaxSpacing = 2
    }
}
