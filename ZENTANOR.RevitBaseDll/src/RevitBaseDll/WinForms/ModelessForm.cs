/*
 * Provides a base window for Revit tools that stay open while the user keeps working in Revit.
 * Work is handed to Revit through an idling external event. ExecuteCommand raises a callback that
 * runs the caller's handler over and over. Closing the window, or leaving it after an edit, sends
 * Escape to Revit so that a pending interaction is cancelled and, after an edit, run again with
 * the new values. The cancel queue, the shared CommandQueue and the changed flag link these paths.
 * Helpers also fill level combo boxes and offset boxes from the active document, and connect a
 * type tree to its parameter panel.
 */
#region using

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Panel = System.Windows.Forms.Panel;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.ZentanorElementTypes;
using ComboBox = System.Windows.Forms.ComboBox;
using TextBox = System.Windows.Forms.TextBox;

#endregion using

namespace ZENTANOR.RevitBaseDll.WinForms
{
	public class ModelessForm : BaseForm
	{
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the base client size and removes the maximize and minimize boxes. The constructor
        /// also fixes the border, so the window cannot be resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModelessForm";
            this.ResumeLayout(false);
        }

		#region Class Constructors

        /// <summary>
        /// Taken once when the form is built. It is the target for every foreground switch and
        /// Escape key press this class sends.
        /// </summary>
        protected IntPtr revitHandle = IntPtr.Zero;
        /// <summary>
        /// Holds pending cancel requests. Only true is ever stored, and each read of IsAppCancel
        /// removes one entry.
        /// </summary>
        Queue<bool> queueCancels = new Queue<bool>();
		public ModelessForm()
		{
			InitializeComponent();
            this.revitHandle = RevitProcess.GetMainWindowHandle();
            FormBorderStyle = FormBorderStyle.FixedSingle;

		}

		#endregion Class Constructors

		#region Class Methods

        ExternalDataWrapper __wrapper;

        /// <summary>
        /// Cached on first access. If ExternalDataWrapper.Current is null then, the field stays
        /// null and each later access tries again.
        /// </summary>
        protected ExternalDataWrapper wrapper
        {
            get
            {
                if (__wrapper == null) __wrapper = ExternalDataWrapper.Current;
                return __wrapper;
            }
        }
        protected void ActiveRevitForm()
        {
            Win32APIMethod.SetForegroundWindow(new HandleRef(null, revitHandle));
        }

        /// <summary>
        /// Revit is brought to the foreground first so that the Escape key press reaches it and not
        /// this form.
        /// </summary>
        void SendEscCmd()
        {
            this.ActiveRevitForm();
            PressHelper.KeyPress(revitHandle, (char)(int)Keys.Escape);
        }
        protected void SendEscCmdDbl()
        {
            SendEscCmd(); SendEscCmd();
        }
        protected virtual void AnewExecuteDbl()
        {
            AnewExecute();  AnewExecute();
        }
        /// <summary>
        /// The cancel is queued before Escape is sent. When the interrupted handler then returns
        /// Cancelled, the loop in ExecuteCommand reads true and runs the handler again instead of
        /// closing the form.
        /// </summary>
        protected virtual void AnewExecute()
        {
            IsAppCancel = true;
            SendEscCmd();
        }
        protected void AutoConfigForm()
        {
            this.TopMost = false;
            this.StartPosition = FormStartPosition.Manual;
            // Puts the form in the top-right corner of the primary screen's working area with a
            // 5-pixel margin. For example, with a right edge of 1920 and a width of 300, X is
            // 1615.
            this.Location = new System.Drawing.Point(Screen.PrimaryScreen.WorkingArea.Right - this.Size.Width - 5, 5);
            this.ShowInTaskbar = true;
        }

        /// <summary>
        /// Subscribes to the document's DocumentClosing event, so the form closes with the
        /// document. Nothing is subscribed when no wrapper is available.
        /// </summary>
        protected void ApplyAutoClose()
        {
            if (wrapper != null)
            {
                wrapper.Doc.DocumentClosing += DocumentClosing;
            }
        }

        private void DocumentClosing(object sender, DocumentClosingEventArgs e)
        {
            if (this.Visible)
            {
                this.Close();
            }
        }

		public bool IsModeless
		{
			get
			{
				return !this.Modal;
			}
		}



		/// <summary>
		/// Marks the owner as closed before anything else, so that code watching the wrapper sees
		/// it. The Escape presses then end any Revit interaction still waiting on this form. Any
		/// exception is shown as a message and does not propagate.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			try
			{
                if (wrapper != null) wrapper.OwnerFormClosed = true;
				base.OnClosed(e);
				if (IsModeless)
                {
					SendEscCmdDbl();
                    SendEscCmd();
                }
				// After disposal the field is null, so ExternalEventObject would build a new event
				// if it were used again.
				if (externalEventObject != null)
				{
					externalEventObject.Dispose();
					externalEventObject = null;
				}
			}
			catch (Exception err)
			{
				MessageShowBase.Infomation(err.Message);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
            // Resets the flag that OnClosed sets, so a reopened form is not treated as closed.
            if (wrapper != null) wrapper.OwnerFormClosed = false;
			base.OnLoad(e);
		}


		#endregion Class Methods

        #region api 向外部申请执行任务

        protected void ExecuteCommand(ExecuteCommandHandler executeHandler)
        {
            ExecuteCommand(executeHandler, true);
        }

        /// <summary>
        /// With isAllowContinue true, a Succeeded result starts the handler again. That suits tools
        /// that repeat until the user cancels.
        /// </summary>
        protected void ExecuteCommand(ExecuteCommandHandler executeHandler, bool isAllowContinue)
        {
            RaisedCallback raisedHandler = null;

            if (executeHandler == null)
            {
                throw new ArgumentNullException("executeHandler");
            }

            try
            {
                if (IsModeless)
                {
                    ApplyEditorChangeEventStartListen();
                }
                // Reading the property here creates the external event, or replaces a disposed
                // one, before Raise is called.
                var handler = ExternalEventObject;

                // Inside Revit's callback, the empty while loop keeps reading IsAppCancel until
                // the cancel queue is empty. Each read consumes one entry, so stale cancels from
                // earlier Escape presses are discarded before the loop starts.
                raisedHandler = raisedHandler ??
                    new RaisedCallback
                    (args =>
                        {
                            while (IsAppCancel);
                            CommandQueue.Default.Clear();
                            while (true)
                            {
                                // Stops if the form was disposed while the handler was running.
                                // Without this check, a closed form would keep issuing commands.
                                if (this.IsDisposed)
                                {
                                    break;
                                }

                                ActiveRevitForm();

                                // A marker is queued while the handler runs. Editor_ValueChanged
                                // takes it out to learn that a command is active.
                                CommandQueue.Default.Enqueue(new CommandInfo());
                                var result = executeHandler();
                                // A Cancelled result caused by AnewExecute consumes one queued
                                // true and runs again with the new values. A user's own cancel
                                // finds the queue empty and leaves the loop.
                                if (result == Result.Cancelled)
                                {
                                    if (IsAppCancel)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else if (result == Result.Succeeded && !isAllowContinue)
                                {
                                    break;
                                }
                                else
                                {
                                    // Failed results, and Succeeded results when continuing is
                                    // allowed, both run the handler again.
                                    continue;
                                }
                            }
                            // Every exit from the loop closes the form.
                            this.Close();
                            return;
                        });
                handler.Raise(raisedHandler);
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex);
            }
        }

        /// <summary>
        /// Runs executeHandler once inside Revit's context, then runs executeHandlerCallBack back
        /// on the form's thread once it has finished.
        /// </summary>
        protected void ExecuteCommandOnce(ExecuteCommandHandler executeHandler,
            ExecuteCommandHandler executeHandlerCallBack)
        {
            if (executeHandler == null)
            {
                throw new ArgumentNullException("executeHandler");
            }
            if (executeHandlerCallBack == null)
            {
                throw new ArgumentNullException("executeHandlerCallBack");
            }

            try
            {

                bool isRuned = false;
                // This is the WinForms timer, so Tick runs on the UI thread. It polls every 2 ms
                // for the flag set inside the external event callback.
                var timer = new Timer();
                timer.Interval = 2;
                timer.Tick += (sender, e) =>
                {
                    if (isRuned)
                    {
                        timer.Stop(); timer.Dispose();
                        timer = null;
                        executeHandlerCallBack();
                    }
                };
                timer.Start();
                ExternalEventObject.Raise(args =>
                {
                    try
                    {
                        executeHandler();
                    }
                    finally
                    {
                        // Set in finally, so the follow-up callback still runs when executeHandler
                        // throws.
                        isRuned = true;
                    }
                    return;
                });
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex);
            }
        }

        /// <summary>
        /// Reading is destructive. It returns the oldest queued cancel and removes it, or returns
        /// false when the queue is empty. Setting false does nothing.
        /// </summary>
        protected bool IsAppCancel
        {
            get
            {
                lock (this)
                {
                    if (queueCancels.Count > 0)
                    {
                        return queueCancels.Dequeue();
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            set
            {
                lock (this)
                {
                    if (value) queueCancels.Enqueue(value);
                }
            }
        }


        #region 延时调用

        TIdlingExternalEvent externalEventObject;
        protected TIdlingExternalEvent ExternalEventObject
        {
            get
            {
                // A new handler and event are made when none exists or the current one reports it
                // has been disposed, for example after OnClosed.
                if (externalEventObject == null || externalEventObject.Disposeed)
                {
                    var eh = new TIdlingExternalEventHandler();
                    externalEventObject = TIdlingExternalEvent.Create(eh);
                }
                return externalEventObject;
            }
        }

        #endregion 延时调用
        public delegate Result ExecuteCommandHandler();
        #endregion api

        #region 数值变量处理

        /// <summary>
        /// Starts the base class's mouse enter and leave tracking, then hooks the form's editors,
        /// so that OnMouseLeaveT can react to edits.
        /// </summary>
        protected virtual void ApplyEditorChangeEventStartListen()
        {
            base.StartEnterLeaveT();
            ApplyFormCtrlChangeEvent(this);
        }

        /// <summary>
        /// Walks container controls recursively: group boxes, panels, layout panels, both halves of
        /// a split container and every tab page. Any other control is passed to
        /// ApplyFormCtrlChangeEventDetails.
        /// </summary>
        protected void ApplyFormCtrlChangeEvent(Control control)
        {
            foreach (Control ctrl in control.Controls)
            {
                if (ctrl is GroupBox || ctrl is Panel || ctrl is FlowLayoutPanel || ctrl is TableLayoutPanel)
                {
                    ApplyFormCtrlChangeEvent(ctrl);
                }
                else if (ctrl is SplitContainer)
                {
                    var split = ctrl as SplitContainer;
                    ApplyFormCtrlChangeEvent(split.Panel1);
                    ApplyFormCtrlChangeEvent(split.Panel2);
                }
                else if (ctrl is TabControl)
                {
                    foreach (TabPage page in ((TabControl)ctrl).TabPages)
                    {
                        ApplyFormCtrlChangeEvent(page);
                    }
                }
                else
                {
                    ApplyFormCtrlChangeEventDetails(ctrl);
                }
            }
        }

        /// <summary>
        /// Connects each supported editor's change event to Editor_ValueChanged. Controls of any
        /// other type get no handler. The first matching type check wins, so the order of the
        /// branches decides which event is used.
        /// </summary>
        protected virtual void ApplyFormCtrlChangeEventDetails(Control ctrl)
        {
            if (ctrl is TextBox)
            {
                ((TextBox)ctrl).TextChanged += Editor_ValueChanged;
            }
            else if (ctrl is NumericTextBox)
            {
                ((NumericTextBox)ctrl).TextChanged += Editor_ValueChanged;
            }
            else if (ctrl is NumericUpDown)
            {
                ((NumericUpDown)ctrl).ValueChanged += Editor_ValueChanged;
            }
            else if (ctrl is RichTextBox)
            {
                ((RichTextBox)ctrl).TextChanged += Editor_ValueChanged;
            }
            else if (ctrl is ComboBox)
            {
                ((ComboBox)ctrl).TextChanged += Editor_ValueChanged;
            }
            else if (ctrl is NumericComBox)
            {
                var numericComBox = (NumericComBox)ctrl;
                numericComBox.TextChanged += Editor_ValueChanged;
                numericComBox.SelectedIndexChanged += Editor_ValueChanged;
            }
            else if (ctrl is CheckBox)
            {
                ((CheckBox)ctrl).CheckedChanged += Editor_ValueChanged;
            }
            else if (ctrl is RadioButton)
            {
                ((RadioButton)ctrl).CheckedChanged += Editor_ValueChanged;
            }
            else if (ctrl is DataGridView)
            {
                ((DataGridView)ctrl).CellValueChanged += (sender, e) => Editor_ValueChanged(ctrl, e);
            }
            else if (ctrl is MultiEditor)
            {
                ((MultiEditor)ctrl).EditorValueChanged += (sender, e) => Editor_ValueChanged(ctrl, e);
            }
            else if (ctrl is TableLayoutImages)
            {
                ((TableLayoutImages)ctrl).SelectImageChanged += (sender, e) => Editor_ValueChanged(ctrl, e);
            }
            else if (ctrl is IAllowSendCmd)
            {
                ((IAllowSendCmd)ctrl).SelectChanged += Editor_ValueChanged;
            }
        }

        /// <summary>
        /// Set by any editor change. It is cleared when the mouse leaves, which triggers one rerun
        /// per batch of edits.
        /// </summary>
        Boolean m_ParamsHaveChanged = false; 
        protected override void OnMouseEnterT()
        {
            base.OnMouseEnterT();
        }
        /// <summary>
        /// Edits made while the pointer is over the form are applied only when it leaves. The two
        /// queued cancels and Escape presses then interrupt the running Revit command so that it
        /// runs again.
        /// </summary>
        protected override void OnMouseLeaveT()
        {
            base.OnMouseLeaveT();
            if (m_ParamsHaveChanged)
            {
                m_ParamsHaveChanged = false;
                this.AnewExecuteDbl();
            }
        }

        private void Editor_ValueChanged(object sender, System.EventArgs e)
        {
           m_ParamsHaveChanged = true;
            
            // Taking an item out tells whether a command is active. If one is, the queue is
            // emptied and the base class checks whether to raise the leave handling now.
            var v=CommandQueue.Default.Dequeue();
            if (v != null)
            {
                CommandQueue.Default.Clear();
                CheckIfNeedRaiseOnMouseLeaveT();
            }
        }

        /// <summary>
        /// Lets derived forms mark parameters as changed for edits that no hooked control reports.
        /// </summary>
        protected void RaiseValueChanged()
        {
            this.Editor_ValueChanged(this,EventArgs.Empty);
        }
        #endregion 数值变量处理

        #region 标高处理+标高控制变量

        protected void LoadLevel(ComboBox cmbLevel)
        {
            this.LoadLevel(cmbLevel, false);
        }
        /// <summary>
        /// Levels are loaded without the ground level unless useGroundLevel is true. The active
        /// view's level is then selected.
        /// </summary>
        protected void LoadLevel(ComboBox cmbLevel, Boolean useGroundLevel)
        {
            var levelInfo = this.LevelInfos;
            if (useGroundLevel)
            {
                cmbLevel.LoadItemsT<Level>(levelInfo.Levels);
            }
            else
            {
                cmbLevel.LoadItemsT<Level>(levelInfo.LevelsNoGroundLevel);
            }
            this.SetCurrentLevel(cmbLevel);
        }

        protected LevelInfos LevelInfos
        {
            get
            {
                return this.wrapper.Doc.GetLevelInfos();
            }
        }

        protected void SetCurrentLevel(ComboBox drpList)
        {
            try
            {
                // Any exception leaves the selection unchanged, for example when the active view
                // has no associated level.
                var curLevelName = this.wrapper.ActiveView.GenLevel.Name;
                drpList.SelectItemByValue(curLevelName);
            }
            catch
            { }
        }

        /// <summary>
        /// Both lists get every level. Nothing is selected when the active view has no current
        /// level.
        /// </summary>
        protected void LoadLevel(ComboBox cmbTopLevel, ComboBox cmbBaseLevel)
        {
            //供结构模块使用             
            var infos = this.LevelInfos;
            cmbTopLevel.LoadItemsT<Level>(infos.Levels);
            cmbBaseLevel.LoadItemsT<Level>(infos.Levels);

            switch (this.wrapper.Doc.ActiveView.GetDiscipline())
            {
                // For the structural discipline, the span runs downward: the top is the current
                // level and the base is the previous level. When there is no previous level, the
                // base is the current level.
                case ViewDisciplineT.Structural:
                    if (infos.GenLevel != null)
                    {
                        cmbTopLevel.SelectItemBykey(infos.GenLevel.Id.ToString());
                        if (infos.PreLevel != null)
                        { cmbBaseLevel.SelectItemBykey(infos.PreLevel.Id.ToString()); }
                        else
                        {
                            cmbBaseLevel.SelectItemBykey(infos.GenLevel.Id.ToString());

                        }
                    }



                    break;
                // For the architectural discipline and all others, the span runs upward: the base
                // is the current level and the top is the next level. When there is no next level,
                // the top is the current level.
                case ViewDisciplineT.Architectural:
                default:
                    if (infos.GenLevel != null)
                    {
                        if (infos.NextLevel != null)
                        {
                            cmbTopLevel.SelectItemBykey(infos.NextLevel.Id.ToString());
                        }
                        else
                        {
                            cmbTopLevel.SelectItemBykey(infos.GenLevel.Id.ToString());
                        }


                        cmbBaseLevel.SelectItemBykey(infos.GenLevel.Id.ToString());

                    }
                    break;
            }

        }

        protected void SetOffsetData(ComboBox cmbTopLevel, ComboBox cmbBaseLevel, TextBox txtTopOffset, TextBox txtBaseOffset)
        {
            var levelInfo = this.LevelInfos;
            // Keeps the base from coming after the top in list order. The comparison depends on
            // how the level lists are ordered.
            if (cmbBaseLevel.SelectedIndex > cmbTopLevel.SelectedIndex)
            {
                cmbBaseLevel.SelectedIndex = cmbTopLevel.SelectedIndex;
            }

            Double baseOffset = 0;
            Double topOffset = 0;
            // When top and base are the same level, an offset makes the element span one storey
            // anyway. For example, with levels at 0 and 3000, the architectural case gives a top
            // offset of 3000 and the structural case a base offset of -3000, each converted by
            // ConvertFromAPI. With no next level, the value typed in the box is kept.
            if (cmbTopLevel.SelectedIndex == cmbBaseLevel.SelectedIndex)
            {
                switch (this.wrapper.Doc.ActiveView.GetDiscipline())
                {
                    case ViewDisciplineT.Architectural:
                        baseOffset = 0;
                        if (levelInfo.NextLevel != null)
                        {
                            topOffset = (LevelInfos.NextLevel.Elevation - LevelInfos.GenLevel.Elevation).ConvertFromAPI();                                                      
                        }
                        else { topOffset = txtTopOffset.Text.ToDouble(); }
                        break;
                    case ViewDisciplineT.Structural:
                    default:
                        if (levelInfo.NextLevel != null)
                        {
                            baseOffset = (LevelInfos.GenLevel.Elevation - LevelInfos.NextLevel.Elevation).ConvertFromAPI();
                        }
                        else { baseOffset = txtBaseOffset.Text.ToDouble(); }
                        break;

                }
            }
            else
            { baseOffset = 0d; topOffset = 0d; }
            // Different levels reset both offsets to zero.
            txtBaseOffset.Text = baseOffset.ToString();
            txtTopOffset.Text = topOffset.ToString();
        }

        #endregion 标高吃面

        /// <summary>
        /// Points the tree at its parameter panel and optional preview image before filling it, so
        /// that selecting a family updates the panel.
        /// </summary>
        public void SetTypeControl(DbClassGroups group, TypeTree tree, TypeParameters param, PictureBox showImage = null)
        {
            tree.TypeParameters = param; //the parameter treview
            param.ShowImage = showImage; 
            DbFamilyServiceManage fs = new DbFamilyServiceManage();
            tree.SetTreeViewFamily(fs.GetTreeFamilys(group));
        }
	}
}
