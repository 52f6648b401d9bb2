/*
 * Base modeless form for host-element setup. On load it calls the overridable InitData hook, and
 * on close it clears HostSetupCache.Default. Its command builds a HostEleCreate from the form's
 * wrapper and this form cast to IHostEleSetup.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.WinForms;
using System.Linq;
using ZENTANOR.WindowDoor.Create;
using System.Reflection;
using System;
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll;
using System.Drawing;
using ZENTANOR.WindowDoor.Service;
using System.Linq.Expressions;
using System.Data;

namespace ZENTANOR.WindowDoor.Forms
{
    public class HostSetup : ModelessForm
    {
        IContainer components;

        public HostSetup()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad, so Load event handlers have already fired before InitData
            // fills the form.
            InitData();
        }

        protected virtual void InitData()
        { }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // After this form closes, anything reading HostSetupCache.Default gets null.
            HostSetupCache.Default = null;
        }

        protected Dictionary<string, TValue> GetStaticPropertyValues<TValue>(Type type, string strExistsName)
        {
            Dictionary<string, TValue> target = new Dictionary<string, TValue>();
            // Only non-public static properties are read, which is why GetValue can pass a null
            // target.
            PropertyInfo[] propertyInfoArray = type.GetProperties(BindingFlags.NonPublic | BindingFlags.Static);
            foreach (PropertyInfo property in propertyInfoArray)
            {
                // Matching is a substring test, so with "Wall" both "WallHeight" and "OuterWall"
                // are taken. The cast to TValue throws if a value has another type.
                if (property.Name.IndexOf(strExistsName) > -1)
                {
                    object objResult =property.GetValue(null, null);
                    target.Add(property.Name, (TValue)objResult);
                }
            }

            // 按照顺序重新排列
            var sortByKey = target.OrderBy(p => p.Key, new HostNameComparer(strExistsName));
            return sortByKey.ToDictionary(k => k.Key, v => v.Value);
        }

        protected virtual void ExecuteCommand()
        {
            base.ExecuteCommand(() =>
            {
                // The cast throws InvalidCastException unless the runtime form implements
                // IHostEleSetup.
                HostEleCreate create = new HostEleCreate(wrapper, (IHostEleSetup)this);
                return create.Execute();
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "HostSetup";
        }
    }
}
