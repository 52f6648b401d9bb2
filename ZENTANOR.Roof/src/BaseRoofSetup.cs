/*
 * A modeless roof-setup window base that offers fixed slope choices and starts roof creation
 * through the inherited ExecuteCommand. Closing it resets the shared RoofSetupCache.Default to
 * null.
 */
using System.Collections.Generic;
using System.ComponentModel;
namespace ZENTANOR.Roof
{
    public class BaseRoofSetup : RevitBaseDll.WinForms.ModelessForm
    {
        #region Designer Code

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Text = @"BaseRoof";
        }

        #endregion

        public BaseRoofSetup()
        {
            InitializeComponent();
        }

        protected override void OnClosed(System.EventArgs e)
        {
            base.OnClosed(e);
            RoofSetupCache.Default = null;
        }

        List<ZENTANOR.DotNetDll.KeyValueEntity> listItems;
        protected ZENTANOR.DotNetDll.KeyValueEntity[] RoofSlopies
        {
            get
            {
                // The list is built only on first access. Each get returns a new array from
                // ToArray, so callers cannot change the cached list.
                if (listItems == null)
                {
                    listItems = new List<ZENTANOR.DotNetDll.KeyValueEntity>();
                    int[] ints = new int[] { 2, 5, 10, 20, 25, 30, 35, 40, 45, 50 };
                    for (var i = 0; i < ints.Length; i++)
                    {
                        // Key and value are the same text, so 25 becomes the entry ("25", "25").
                        listItems.Add(new DotNetDll.KeyValueEntity(ints[i].ToString(), ints[i].ToString()));
                    }
                }
                return listItems.ToArray();
            }
        }

        protected virtual void ExecuteCommand()
        {
            ExecuteCommand(() =>
            {
                // A derived form must implement IRoofSetup, because otherwise this cast throws
                // InvalidCastException.
                var creator = new AllRoofCreate(wrapper, (IRoofSetup)this);
                return creator.Execute();
            });
        }
    }
}
