namespace ZENTANOR.Roof.Service
{
    /// <summary>
    /// 屋顶边界的选择方式
    /// </summary>
    public enum SelectTypes
    {
        /// <summary>
        /// 框选墙、梁等构件，由其外侧线迹围成边界
        /// </summary>
        DrawForm,
        /// <summary>
        /// 手绘封闭边界线
        /// </summary>
        PickLine,
        // The setup forms' names of the same two ways: their "draw lines" box ticked gives the
        // drawn outline, unticked the box selection of elements.
        Pick = PickLine,
        SelectLines = PickLine,
        PickLines = PickLine,
        GetLines = PickLine,
        Draw = PickLine,
        PickLike = DrawForm,
        SelectRectangle = DrawForm,
        Auto = DrawForm,
        Select = DrawForm,
        Ref = DrawForm,
    }
}
