using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.Observer
{
    /// <summary>
    /// 梁，节点事件通知， 快速查看响应数据包，
    /// 空数据， 调用者必须考虑数据包
    /// </summary>
    public class DataReturnJointNodeFloatBarHiddle : DataReturnJointNodeFloatBarShow
    {
    }

    /// <summary>
    /// 普通检查响应数据包， 
    /// 空数据
    /// </summary>
    public class DataReturnJointNodeFloatBarNo : DataReturnJointNodeFloatBarShow
    {
    }

    /// <summary>
    /// 校审导致响应， 通知调整
    /// 空数据， 调用者必须考虑数据包
    /// </summary>
    public class DataReturnJointNodeFloatBarCheck : DataReturnJointNodeFloatBarShow
    {
    }

    /// <summary>
    /// 会审导致响应， 通知调整
    /// 空数据， 调用者必须考虑数据包
    /// </summary>
    public class DataReturnJointNodeFloatBarAudit : DataReturnJointNodeFloatBarShow
    {
    }

    /// <summary>
    /// 这是影响详图索引的响应数据包
    /// </summary>
    public class DataReturnJointNodeFloatBarDetailDrawing : DataReturnJointNodeFloatBarShow
    {

    }

    /// <summary>
    /// 这是影响节点编号的响应数据包
    /// </summary>
    public class DataReturnJointNodeFloatBarJointNoDetetail : DataReturnJointNodeFloatBarShow
    {

    }
}
