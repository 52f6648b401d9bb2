/*
 * Seven Revit external commands follow one pattern: each runs the base ExternalCommand.Execute
 * first and returns Cancelled if that call returns Cancelled. Six of them then switch the active
 * document to a plan view through wrapper.Doc.GoToPlanView, cancel if the switch fails, and open
 * their own stair form modelessly with Show(winImpl). The check command skips the view switch and
 * opens its form modally, passing the base's wrapper. The last command does nothing after the base
 * checks. In every form command, an exception becomes the returned message and a Failed result.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

using Autodesk.Revit.UI.Events;

namespace ZENTANOR.StStairies {
    /// <summary>
    /// 板式单跑楼梯外部事件类
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorSingleStStairCreate : ExternalCommand { //注意名称与类的外部集中引用一致，大部分不是这个名称，而是自动集中事件的名称
        /// <summary>
        /// The class is marked TransactionMode.Manual, so Revit opens no transaction for this
        /// command. Any model change has to come from a transaction started by the form or by code
        /// it calls.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements) {
            // The loop body returns on its first pass, so this works as a single if. Any result
            // other than Cancelled from the base Execute lets the command continue.
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled) {
                return Result.Cancelled;
            }





            //切换到平面视图
            if (!wrapper.Doc.GoToPlanView()) {
                // When GoToPlanView returns false, the form is never created and the command ends
                // as cancelled rather than failed.
                return Result.Cancelled;
            }

            // Only the form's construction and its Show call are guarded here. The plan-view
            // switch above runs outside this try.
            try {

                //三：打开窗体
                StStairSingle stairForm = new StStairSingle();
                // Show is modeless and returns at once, so Execute reaches Succeeded while the
                // form is still open. Exceptions raised later in the form's own event handlers are
                // not caught by the catch below.
                stairForm.Show(winImpl);
            }
            catch (Exception ex) {
                // The stack trace is appended to the exception text. When Result.Failed is
                // returned, Revit shows this message to the user.
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }

            // Succeeded here only means the form was opened, not that a stair was built.
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// 板式平行双跑外部事件类
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorDoubleParellelStStair : ExternalCommand { //注意名称与类的外部集中引用一致，大部分不是这个名称，而是自动集中事件的名称
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements) {

            // This is the same single-pass guard as in the first command: only a Cancelled result
            // from the base stops the command.
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled) {
                return Result.Cancelled;
            }





            //切换到平面视图
            if (!wrapper.Doc.GoToPlanView()) {
                return Result.Cancelled;
            }
            try {

                //三：打开窗体
                StStairDoubleParellel stairForm = new StStairDoubleParellel();
                // As in the first command, the form outlives this call because Show does not
                // block.
                stairForm.Show(winImpl);
            }
            catch (Exception ex) {
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }

    /// <summary>
    /// 板式三跑平行梯外部事件类
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorThreeParellelStStair : ExternalCommand { //注意名称与类的外部集中引用一致，大部分不是这个名称，而是自动集中事件的名称
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements) {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled) {
                return Result.Cancelled;
            }





            //切换到平面视图
            if (!wrapper.Doc.GoToPlanView()) {
                return Result.Cancelled;
            }

            try {

                //三：打开窗体
                StStairThreeParellel stairForm = new StStairThreeParellel();
                // This is the same modeless Show, so this command's result is decided before the
                // user touches the form.
                stairForm.Show(winImpl);
            }
            catch (Exception ex) {
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }

    /// <summary>
    /// 板式双分平行梯外部事件类
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorTwoSeparateParellelStStair : ExternalCommand { //注意名称与类的外部集中引用一致，大部分不是这个名称，而是自动集中事件的名称
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements) {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled) {
                return Result.Cancelled;
            }





            //切换到平面视图
            if (!wrapper.Doc.GoToPlanView()) {
                return Result.Cancelled;
            }

            try {

                //三：打开窗体
                StStairTwoSeparateParellel stairForm = new StStairTwoSeparateParellel();
                // Only the form class differs from the commands above.
                stairForm.Show(winImpl);
            }
            catch (Exception ex) {
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }

    /// <summary>
    /// 板式双分转角梯外部事件类
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorTwoSeparateAngleStStair : ExternalCommand { //注意名称与类的外部集中引用一致，大部分不是这个名称，而是自动集中事件的名称
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements) {

            while (base.Execute(commandData, ref message, elements) == Result.Cancelled) {
                return Result.Cancelled;
            }





            //切换到平面视图
            if (!wrapper.Doc.GoToPlanView()) {
                return Result.Cancelled;
            }

            try {

                //三：打开窗体
                StStairTwoSeparateAngle stairForm = new StStairTwoSeparateAngle();
                // The form stays open after Execute returns Succeeded.
                stairForm.Show(winImpl);
            }
            catch (Exception ex) {
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }

    /// <summary>
    ///  板式双跑交叉梯外部事件
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorForfexStStair : ExternalCommand {


        /// <summary>
        /// The sequence matches the other form commands: base check, plan-view switch, then a
        /// modeless form. Only the form class it creates is different.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements) {

            while (base.Execute(commandData, ref message, elements) == Result.Cancelled) {
                return Result.Cancelled;
            }





            //切换到平面视图
            if (!wrapper.Doc.GoToPlanView()) {
                return Result.Cancelled;
            }

            try {

                //三：打开窗体
                StStairForfex stairForm = new StStairForfex();
                stairForm.Show(winImpl);
            }
            catch (Exception ex) {
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }

            return Result.Succeeded;
        }


    }

    /// <summary>
    /// 楼梯校核，
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorStairCheck : ExternalCommand {
        /// <summary>
        /// Unlike the form commands above, this one does not switch to a plan view before opening
        /// its form.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements) {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled) {
                return Result.Cancelled;
            }

            // ShowDialog blocks until the form closes, so Succeeded is returned only after the
            // user finishes with the check form. This form receives the base's wrapper, while the
            // other forms are created without arguments.
            try {
                //1，创建窗体
                StStairies.StairsCheck.StairsRambleCheckForm frmStair =
                    new StStairies.StairsCheck.StairsRambleCheckForm(this.wrapper);

                //设置用户窗体的Parent
                frmStair.ShowDialog(winImpl);
            }
            catch (Exception ex) {
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }

    /// <summary>
    /// 设置楼梯过程中，勾选框属性改变时间
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorSetStairThroughChecked : ExternalCommand {
        /// <summary>
        /// 执行函数
        /// </summary>
        /// <param name="commandData"></param>
        /// <param name="message"></param>
        /// <param name="elements"></param>
        /// <returns></returns>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements) {
            //第一步：错误检查
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled) {
                // Returning here passes the base's Cancelled result on unchanged.
                return Result.Cancelled;
            }


            // Once the base checks pass nothing else runs, so this command's whole effect is
            // whatever the base Execute does.
            return Result.Succeeded;
        }
    }
}
