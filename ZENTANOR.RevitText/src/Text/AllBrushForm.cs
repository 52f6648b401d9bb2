/*
 * A modeless form that copies chosen writable parameter values, and optionally the type, from a
 * source element onto other elements the user picks. The constructor reads the source's parameters
 * into the checked list and into m_lists side by side. OnLoad then runs Execute through
 * ExecuteCommand. Execute asks selectControl1 for targets restricted by SameCategory to the
 * source, then tries to write each checked parameter's stored value to every target inside one
 * transaction before committing. The two buttons only change which list items are checked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitText.Text
{
    public partial class AllBrushForm : ModelessForm
    {
        #region 属性
        /// <summary>
        /// Source parameter values, indexed the same as chklbSelects.Items; an entry is null when
        /// the storage type is not one of the four handled in Init.
        /// </summary>
        private List<object> m_lists = new List<object>();
        private Element m_OrgElement;
        #endregion

        #region 构造函数
        /// <summary>
        /// orgElement defaults to null, in which case the list stays empty and ckType stays hidden
        /// as the designer sets it.
        /// </summary>
        public AllBrushForm(Element orgElement=null)
        {
            // The controls must exist before Init fills chklbSelects and sets ckType.Visible.
            InitializeComponent();
            AutoConfigForm();
            m_OrgElement=orgElement;
            if (orgElement!=null)
            {
                Init(orgElement);
            }
        } 
        #endregion

        #region 覆写方法
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadFormData();
            ExecuteCommand(() => { return Execute();});
        } 
        #endregion

        #region 私有方法
        /// <summary>
        /// 万能刷执行代码
        /// </summary>
        /// <returns></returns>
        private Result Execute()
        {
            using (Transaction trans= new Transaction(wrapper.Doc,"AllFormatBrush"))
            {
                // The transaction starts before the pick; returning Cancelled inside the using
                // block disposes it without a commit.
                trans.Start();
                try
                {
                    //获取目标元素：
                    List<Element>selects=selectControl1 .GetSelects(wrapper.UIApp,new SameCategory(m_OrgElement),"请选择需要匹配的对象...");
                    if (selects==null||selects.Count==0)
                    {
                        return Result.Cancelled ;
                    }
                    // CheckedIndices are positions in chklbSelects.Items, which Init filled in
                    // step with m_lists, so one index fetches both the name and the stored value.
                    CheckedListBox.CheckedIndexCollection indexes =chklbSelects.CheckedIndices;
                    foreach (Element elem in selects)
                    {
                        // A failure on one target, from any parameter or from the type change, is
                        // swallowed so the remaining targets are still processed; parameters
                        // already set on that element before the failure stay set and are
                        // committed.
                        try
                        {
                            for (int i = 0; i < indexes.Count; i++)
                            {
                                int index=indexes[i];
                                string paramName= chklbSelects.Items[index] as string ;
                                //获取原参数值
                                object paramValue = m_lists[index];
                                // The stored value's runtime type picks the SetParameter overload;
                                // a null entry matches none of the tests, so that parameter is
                                // skipped.
                                if (paramValue is int)
                                {
                                    elem.SetParameter(paramName,(int)paramValue );
                                }
                                else if (paramValue is string)
                                {
                                    elem.SetParameter(paramName,(string)paramValue);
                                }
                                else if (paramValue is double)
                                {
                                    elem.SetParameter(paramName,(double)paramValue);
                                }
                                else if (paramValue is ElementId)
                                {
                                    elem.SetParameter(paramName, paramValue as ElementId);
                                }

                            }
                            //判断是否需要匹配类型
                            if (ckType.Visible&&ckType.Checked)
                            {
                                elem.ChangeTypeId(m_OrgElement.GetTypeId());
                            }
                        }
                        catch
                        {
                        }
                    }
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    // Reached for failures outside the per-element loop, such as during selection,
                    // and every change made in this run is rolled back.
                    trans.RollBack();
                    ex.Show();
                }
            }
            return Result.Succeeded;
        }
        /// <summary>
        /// 初始化列表
        /// </summary>
        /// <param name="orgElement"></param>
        private void Init(Element orgElement)
        {
            ckType.Visible= orgElement.CanHaveTypeAssigned();//只有是类型实例，才有类型
            foreach (Parameter param in orgElement .Parameters)
            {
                try
                {
                    // Read-only parameters are left out of both lists, so they can never be
                    // checked or written.
                    if (!param.IsReadOnly)
                    {
                        chklbSelects.Items.Add(param .Definition .Name );
                        object value;
                        switch (param .StorageType )
                        {
                            case StorageType.Integer:
                                value=param .AsInteger ();
                                break;
                            case StorageType.Double:
                                value=param .AsDouble();
                                break;
                            case StorageType.String:
                                value =  param.AsString();
                                break;
                            case StorageType.ElementId:
                                value=param .AsElementId ();
                                break;
                            default:
                                value= null;
                                break;
                        }
                        m_lists.Add(value);
                    }
                }
                catch
                {
                }
            }
        } 


        #endregion

        private void btnAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < chklbSelects.Items.Count; i++)
            {
                chklbSelects.SetItemChecked(i, true);
            }
        }

        private void btnRevert_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < chklbSelects.Items.Count; i++)
            {
                // Inverts each item; for example, with A checked and B unchecked, A becomes
                // unchecked and B checked.
                chklbSelects.SetItemChecked(i, !chklbSelects.GetItemChecked (i));
            }
        }
    }
}
