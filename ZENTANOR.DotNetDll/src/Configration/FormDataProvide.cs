using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ZENTANOR.DotNetDll.WinForms;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace ZENTANOR.DotNetDll.Configration
{
    /// <summary>
    /// Form实现数据提供器,方便加载与保存Form中各控件中的数据.
    /// </summary>
    public class FormDataProvide : ZENTANOR.DotNetDll.WinForms.TForm, IFormDataProvide, IConfigProvide
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "FormDataProvide";
			
		}

        /// <summary>
        /// Adapters are registered after InitializeComponent; a subclass can replace one by
        /// registering another adapter with the same ControlType.
        /// </summary>
        public FormDataProvide()
        {
            InitializeComponent();
            
            RegistAdapters();
        }

        #region 数据提供注册的适配器有关

        private void RegistAdapters()
        {
            RegistCtrlDataAdapter(new ComboBoxDataAdapter());
            RegistCtrlDataAdapter(new ComboBoxExDataAdapter());
            RegistCtrlDataAdapter(new DataGridViewDataAdapter());
            RegistCtrlDataAdapter(new TextBoxDataAdapter());
        }

        #endregion

        #region IConfigFile Members

        protected IConfigFile Configration
        {
            get
            {
                // Every instance reads and writes the shared ConfigSupport.Default store.
                return ConfigSupport.Default;
            }
        }

        #endregion

        #region IConfigProvide Members

        public virtual string ConfigName
        {
            // The key is the runtime type's full name, so two open instances of one form class
            // share and overwrite a single entry.
            get { return this.GetType().FullName; }
        }

        public virtual bool ValidateConfig()
        {
            return true;
        }

        public virtual bool LoadConfig()
        {
            return LoadFormData();
        }

        public virtual bool SaveConfig()
        {
            return SaveFormData();
        }

        public virtual Dictionary<string, Object> CacheConfigs
        {
            get
            {
                // Each read reloads from the store; nothing is cached despite the name.
                return LoadConfigFrom();
            }
        }

        public virtual Dictionary<string, Object> LoadConfigFrom()
        {
            string configName = ConfigName;
            if (Configration.ContainsKey(configName))
            {
                return Configration.GetObjectT<Dictionary<string, Object>>(configName);
            }
            return null;
        }

        public virtual bool SaveConfigTo(Dictionary<string, Object> configs)
        {
            string configName = ConfigName;
            Configration[configName] = configs;
            return true;
        }

        public virtual Dictionary<string, object> LoadConfigFrom(string strConfigName)
        {
            if (Configration.ContainsKey(strConfigName))
            {
                // Unlike the parameterless overload, this uses an "as" cast, so an entry of
                // another type returns null instead of converting.
                return Configration[strConfigName] as Dictionary<string, object>;
            }
            return null;
        }

        public virtual bool SaveConfigTo(string strConfigName, Dictionary<string, object> configs)
        {
            Configration[strConfigName] = configs;
            return true;
        }

        #endregion

        #region  IFormDataProvide Members

        public IFormDataProvide DataProvide
        {
            get
            {
                return this;
            }
        }

        public void ClearCtrlDataAdapter()
        {
            CtrlDataAdapters.Clear();
        }

        /// <summary>
        /// Null adapters or adapters with no ControlType are rejected. An adapter with the same
        /// ControlType as an existing one replaces it, so there is at most one adapter per type.
        /// </summary>
        public bool RegistCtrlDataAdapter(IControlDataAdapter adapter)
        {
            if (adapter == null || adapter.ControlType == null)
            {
                return false;
            }
            if (CtrlDataAdapters.Count > 0)
            {
                IControlDataAdapter withekTeaks = null;
                foreach (IControlDataAdapter ctrlAdapter in CtrlDataAdapters)
                {
                    if (ctrlAdapter.ControlType == adapter.ControlType)
                    {
                        withekTeaks = ctrlAdapter;
                        break;
                    }
                }
                if (withekTeaks != null)
                {
                    CtrlDataAdapters.Remove(withekTeaks);
                }
            }
            CtrlDataAdapters.Add(adapter);
            return true;
        }

        public virtual IControlDataAdapter[] ControlDataAdapters
        {
            get
            {
                // Returns a copy, so callers can iterate it while the registration list changes.
                return CtrlDataAdapters.ToArray();
            }
        }

        public virtual Control[] FormControls
        {
            get
            {
                List<Control> formCtrls = new List<Control>();
                GetFormControls(this, formCtrls);
                return formCtrls.ToArray();
            }
        }

        /// <summary>
        /// Registered adapters are matched on the exact runtime type, so subclasses fall through to
        /// the chain below. In that chain order matters: ColorTextBoxControl is tested before
        /// TextBox, and the first matching "is" test wins.
        /// </summary>
        public virtual CtrlDataResult GetControlData(Control control)
        {
            IControlDataAdapter[] adapters = ControlDataAdapters;
            if (adapters != null)
            {
                IControlDataAdapter formAdapter = FindFormDataAdapter(adapters, control.GetType());
                if (formAdapter != null)
                {
                    return new CtrlDataResult(true, formAdapter.GetCtrlData(control));
                }
            }
            // A control that is itself an adapter handles its own data.
            if (control is IControlDataAdapter)
            {
                return new CtrlDataResult(true, (control as IControlDataAdapter).GetCtrlData(control));
            }
            else if (control is ColorTextBoxControl)
            {
                return new CtrlDataResult(true, new TextBoxDataAdapter().GetCtrlData(control));
            }
            else if (control is TextBox)
            {
                return new CtrlDataResult(true, (control as TextBox).Text);
            }
            else if (control is ComboBox)
            {
                return new CtrlDataResult(true, new ComboBoxDataAdapter().GetCtrlData(control));
            }
            else if (control is ComboBoxEx)
            {
                return new CtrlDataResult(true, new ComboBoxExDataAdapter().GetCtrlData(control));
            }
            else if (control is NumericTextBox)
            {
                return new CtrlDataResult(true, (control as NumericTextBox).Text);
            }
            else if (control is NumericUpDown)
            {
                return new CtrlDataResult(true, (control as NumericUpDown).Value.ToString());
            }
            else if (control is CheckBox)
            {
                return new CtrlDataResult(true, (control as CheckBox).Checked.ToString());
            }
            else if (control is RadioButton)
            {
                return new CtrlDataResult(true, (control as RadioButton).Checked.ToString());
            }
            else if (control is RichTextBox)
            {
                return new CtrlDataResult(true, (control as RichTextBox).Text);
            }
            else if (control is MaskedTextBox)
            {
                return new CtrlDataResult(true, (control as MaskedTextBox).Text);
            }
            else if (control is DateTimePicker)
            {
                return new CtrlDataResult(true, (control as DateTimePicker).Value.ToString());
            }
            else if (control is DataGridView)
            {
                return new CtrlDataResult(true, new DataGridViewDataAdapter().GetCtrlData(control));
            }
            else if (control is TabControl)
            {
                return new CtrlDataResult(true, (control as TabControl).SelectedIndex);
            }
            else if (control is ZENTANOR.DotNetDll.WinForms.TableLayoutImages)
            {
                return new CtrlDataResult(true, (control as ZENTANOR.DotNetDll.WinForms.TableLayoutImages).SelectedKey);
            }
            else if (control is InsertPointPictureBox)
            {
                return new CtrlDataResult(true, (control as InsertPointPictureBox).InsertIndex);
            }
            // Unsupported control types return false; GetFormData skips them.
            return new CtrlDataResult(false, null);
        }

        /// <summary>
        /// Exceptions inside are swallowed and most paths return true, so a true result does not
        /// prove the value was applied.
        /// </summary>
        public virtual bool ApplyControlData(Control control, object value)
        {
            try
            {
                IControlDataAdapter[] adapters = ControlDataAdapters;
                if (adapters != null)
                {
                    IControlDataAdapter formAdapter = FindFormDataAdapter(adapters, control.GetType());
                    if (formAdapter != null)
                    {
                        return formAdapter.SetCtrlData(control, value);
                    }
                }
                // A null value becomes an empty string, which clears text controls and unchecks
                // check boxes.
                string valueText = string.Empty;
                if (value != null)
                {
                    valueText = value.ToString();
                }
                if (control is IControlDataAdapter)
                {
                    return (control as IControlDataAdapter).SetCtrlData(control, value);
                }
                else if (control is ColorTextBoxControl)
                {
                    return new TextBoxDataAdapter().SetCtrlData(control, value);
                }
                else if (control is TextBox)
                {
                    (control as TextBox).Text = valueText;
                    return true;
                }
                else if (control is ComboBox)
                {
                    return new ComboBoxDataAdapter().SetCtrlData(control, value);
                }
                else if (control is ComboBoxEx)
                {
                    return new ComboBoxExDataAdapter().SetCtrlData(control, value);
                }
                else if (control is NumericTextBox)
                {
                    (control as NumericTextBox).Text = valueText;
                    return true;
                }
                else if (control is NumericUpDown)
                {
                    decimal decVal;
                    if (decimal.TryParse(valueText, out decVal))
                    {
                        (control as NumericUpDown).Value = decVal;
                        return true;
                    }
                    // An unparsable number throws here, is caught below, and the method returns
                    // true with the control left unchanged.
                    throw new InvalidOperationException();
                }
                else if (control is CheckBox)
                {
                    (control as CheckBox).Checked = (valueText.ToLower() == "true");
                    return true;
                }
                else if (control is RadioButton)
                {
                    (control as RadioButton).Checked = (valueText.ToLower() == "true");
                    return true;
                }
                else if (control is RichTextBox)
                {
                    (control as RichTextBox).Text = valueText;
                    return true;
                }
                else if (control is MaskedTextBox)
                {
                    (control as MaskedTextBox).Text = valueText;
                    return true;
                }
                else if (control is DateTimePicker)
                {
                    DateTime dtVal;
                    if (DateTime.TryParse(valueText, out dtVal))
                    {
                        (control as DateTimePicker).Value = dtVal;
                        return true;
                    }
                    throw new InvalidOperationException();
                }
                else if (control is DataGridView)
                {
                    return new DataGridViewDataAdapter().SetCtrlData(control, value);
                }
                else if (control is TabControl)
                {
                    (control as TabControl).SelectedIndex = valueText.ToInt();
                    return true;
                }
                else if (control is ZENTANOR.DotNetDll.WinForms.TableLayoutImages)
                {
                    (control as ZENTANOR.DotNetDll.WinForms.TableLayoutImages).SelectedKey = valueText;
                    return true;
                }
                else if (control is InsertPointPictureBox)
                {
                    // An unparsable index leaves InsertIndex unchanged.
                    int insertIndex = -1;
                    if (int.TryParse(valueText, out insertIndex))
                    {
                        (control as InsertPointPictureBox).InsertIndex = insertIndex;
                    }
                }
            }
            catch
            {
            }
            return true;
        }

        public virtual Dictionary<string, Object> GetFormData()
        {
            Control[] ctrls = FormControls;
            return GetFormData(ctrls);
        }

        /// <summary>
        /// 获得窗体某区域内的数据.
        /// </summary>
        public Dictionary<string, Object> GetFormData(Control[] controls)
        {
            if (controls == null || controls.Length <= 0)
            {
                return null;
            }
            Dictionary<string, Object> dicFormData = new Dictionary<string, object>();
            foreach (Control control in controls)
            {
                CtrlDataResult result = GetControlData(control);
                // IsInvalid is used here as the success flag; controls with empty names are
                // skipped because they cannot be matched on load.
                if (result.IsInvalid && control.Name.Length > 0)
                {
                    // A duplicate name is stored under the name followed by "1", e.g. "txtA"
                    // becomes "txtA1". A third control with the same name makes Add throw.
                    string strName = dicFormData.ContainsKey(control.Name)
                        ? control.Name + 1 : control.Name;
                    dicFormData.Add(strName, result.Value);
                }
            }
            return dicFormData;
        }



        public bool SetFormData(Control[] controls, Dictionary<string, object> formData)
        {
            try
            {
                if (controls == null || controls.Length <= 0)
                {
                    return false;
                }
                if (formData == null)
                {
                    return false;
                }
                foreach (KeyValuePair<string, Object> item in formData)
                {
                    // A key with no matching control, such as a "1"-suffixed duplicate, is
                    // ignored.
                    var control = this.FindControl<Control>(controls, item.Key);
                    if (control != null)
                    {
                        ApplyControlData(control, item.Value);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public virtual bool SetFormData(Dictionary<string, object> formData)
        {
            Control[] ctrls = FormControls;
            return SetFormData(ctrls,formData);
        }

        public virtual bool LoadFormData()
        {
            try
            {
                Dictionary<string, Object> configs = LoadConfigFrom();
                if (configs != null)
                {
                    return SetFormData(configs);
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        public virtual bool LoadFormData(Control control)
        {
            if (control == null)
            {
                return false;
            }
            return LoadFormData(control.Name);
        }

        public virtual bool LoadFormData(string strKey)
        {
            Dictionary<string, Object> configs = LoadConfigFrom();
            if (configs != null)
            {
                Control[] ctrls = FormControls;
                if (ctrls == null || ctrls.Length <= 0)
                {
                    return false;
                }
                if (configs.ContainsKey(strKey))
                {
                    Control control = this.FindControl<Control>(ctrls, strKey);
                    if (control != null)
                    {
                        object objValue = configs[strKey];
                        return ApplyControlData(control, objValue);
                    }
                }
            }
            return false;
        }

        public virtual bool SaveFormData()
        {
            try
            {
                Dictionary<string, object> formData = GetFormData();
                // An empty result is not saved, so an earlier stored entry stays in place.
                if (formData != null && formData.Count > 0)
                {
                    return this.SaveConfigTo(formData);
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        private List<IControlDataAdapter> listCtrlDataAdapters;

        private List<IControlDataAdapter> CtrlDataAdapters
        {
            get
            {
                if (listCtrlDataAdapters == null)
                {
                    listCtrlDataAdapters = new List<IControlDataAdapter>();
                }
                return listCtrlDataAdapters;
            }
        }

        /// <summary>
        /// 获得窗体控件列表.
        /// </summary>
        protected virtual void GetFormControls(Control control, List<Control> listCtrls)
        {
            // Container controls are walked into and are not listed themselves, except TabControl,
            // which is listed after its pages so its SelectedIndex is saved too.
            foreach (Control childControl in control.Controls)
            {
                if (childControl is GroupBox || childControl is Panel
                    || childControl is FlowLayoutPanel || childControl is TableLayoutPanel
                    || childControl is MultiEditor)
                {
                    GetFormControls(childControl, listCtrls);
                }
                else if (childControl is SplitContainer)
                {
                    SplitContainer spliter = childControl as SplitContainer;
                    GetFormControls(spliter.Panel1, listCtrls);
                    GetFormControls(spliter.Panel2, listCtrls);
                }
                else if (childControl is TabControl)
                {
                    TabControl tb = childControl as TabControl;
                    foreach (TabPage page in tb.TabPages)
                    {
                        GetFormControls(page, listCtrls);
                    }
                    listCtrls.Add(childControl);
                }
                else if (childControl is IControlDataAdapter)
                {
                    listCtrls.Add(childControl);
                }
                else
                {
                    listCtrls.Add(childControl);
                }
            }
        }

        /// <summary>
        /// 根据名称获取控件
        /// </summary>
        protected T FindControl<T>(string strName)
            where T : Control
        {
            return this.FindControl<T>(FormControls, strName);
        }

        protected T FindControl<T>(Control[] controls, string strName)
            where T : Control
        {
            // Returns the first match in array order, so of two controls with the same name only
            // the earlier one is found.
            foreach (Control control in controls)
            {
                if (control is T && control.Name == strName)
                {
                    return control as T;
                }
            }
            return null;
        }

        private IControlDataAdapter FindFormDataAdapter(IControlDataAdapter[] adapters, Type type)
        {
            foreach (IControlDataAdapter adapter in adapters)
            {
                if (adapter.ControlType == type)
                {
                    return adapter;
                }
            }
            return null;
        }

        #region IFormDataTransfer Members

        public bool LoadFormDataDetails(string strDetailName, params Control[] controls)
        {
            try
            {
                // The detail key is ConfigName + "_" + strDetailName, e.g. "App.MainForm_grid"; it
                // is kept apart from the form's main entry.
                string clsName = ConfigName + "_" + strDetailName;
                Dictionary<string, Object> configs = LoadConfigFrom(clsName);
                if (configs != null)
                {
                    return SetFormData(controls, configs);
                }
                return false;
            }
            catch
            {
            }
            return false;
        }

        public bool SaveFormDataDetails(string strDetailName, params Control[] controls)
        {
            try
            {
                string clsName = ConfigName + "_" + strDetailName;
                Dictionary<string, Object> formData = GetFormData(controls);
                if (formData != null && formData.Count > 0)
                {
                    return SaveConfigTo(clsName, formData);
                }
                return false;
            }
            catch
            {
            }
            return false;
        }

        #endregion
    }
}
