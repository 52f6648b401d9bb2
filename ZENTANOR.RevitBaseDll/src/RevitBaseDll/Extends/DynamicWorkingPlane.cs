/*
 * Base for handlers run by a Revit external event: Execute wraps the application for subclasses,
 * calls their Create, and closes the owner form when Create fails or is cancelled.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
  #region ExternalEventHandler

  /// <summary>
  /// 提供在外部程序中执行处理工作的抽象类。
  /// </summary>
  public abstract class ExternalEventHandler : IExternalEventHandler
  {
    /// <summary>
    /// 提供用于和Revit系统交互的数据
    /// </summary>
    protected ExternalDataWrapper wrapper;

    /// <summary>
    /// 获取一个函数操作的结果
    /// </summary>
    /// <returns>函数操作的成功与否</returns>
    public abstract Result Create(Transaction trans);

    /// <summary>
    /// 获取这个处理工作所需的拥有者窗体
    /// </summary>
    public virtual System.Windows.Forms.Form OwnerForm
    {
      get
      {
        // With the default of null, a failed or cancelled Create closes no form.
        return null;
      }
    }
    /// <summary>
    /// 执行这个处理工作
    /// </summary>
    /// <param name="app">外部程序</param>
    public virtual void Execute(UIApplication app)
    {
      wrapper = new ExternalDataWrapper( app);
      // Execute passes null, so Create must work without a supplied transaction.
      Result res=Create(null);
      if( res == Autodesk.Revit.UI.Result.Failed ||
       res == Autodesk.Revit.UI.Result.Cancelled)
      {
        System.Windows.Forms.Form frm=this.OwnerForm;
        if (frm != null)
        {
          frm.Close();
        }
      }
    }
    /// <summary>
    /// 获取这个类的名字。
    /// </summary>
    /// <returns>类名</returns>
    public virtual string GetName()
    {
      return this.GetType().FullName;
    }
  }
  #endregion
}
