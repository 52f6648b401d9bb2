namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
    /// <summary>
    /// 柱配筋的截面形状（TDbPReinColumn.mType）
    /// </summary>
    public enum ColumnType
    {
        方形柱 = 1,
        圆柱 = 2,
        L形异形柱 = 3,
    }
}
