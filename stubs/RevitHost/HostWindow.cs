// Plain stand-in of the host program's main window: the host's own Area tool above the ribbon
// the add-ins built (a tab page per ribbon tab, a group per panel, a button per command; a
// pull-down button opens its list), and below it what the host reports. Idling is raised from a timer while the window is open and no
// pick waits (nor a command runs, Host.Idle); Escape cancels a waiting pick. An exception that an add-in's form leaves unhandled
// is reported and the window goes on.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;

namespace RevitHost
{
    internal class HostWindow : Form
    {
        private readonly Host host;
        private readonly string pressClassName;
        private readonly TabControl ribbon = new TabControl { Dock = DockStyle.Top, Height = 170 };
        private readonly ListBox log = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true };
        private readonly Timer idling = new Timer { Interval = 500 };

        public HostWindow(Host host, string pressClassName)
        {
            this.host = host;
            this.pressClassName = pressClassName;
            Text = "Revit 2014 (host stand-in) - " + host.UIApp.ActiveUIDocument.Document.Title;
            Size = new Size(1000, 600);
            Controls.Add(log);
            Controls.Add(ribbon);
            // The host's own tools, beside the add-ins' ribbon.
            var tools = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            var areaTool = new Button { Text = "面积", AutoSize = true };
            areaTool.Click += (s, e) => host.PlaceArea();
            tools.Controls.Add(areaTool);
            Controls.Add(tools);
            log.Items.AddRange(host.Lines.ToArray());
            host.Logged += text => { log.Items.Add(text); log.TopIndex = log.Items.Count - 1; };
            foreach (var tab in host.Ribbon())
            {
                var page = new TabPage(tab.Key);
                var panels = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, WrapContents = false };
                foreach (RibbonPanel panel in tab.Value)
                {
                    var group = new GroupBox { Text = panel.Title, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
                    var buttons = new FlowLayoutPanel { Location = new Point(3, 16), AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false };
                    foreach (RibbonItem item in panel.GetItems())
                    {
                        buttons.Controls.Add(MakeButton(item));
                    }
                    group.Controls.Add(buttons);
                    panels.Controls.Add(group);
                }
                page.Controls.Add(panels);
                ribbon.TabPages.Add(page);
            }
            idling.Tick += (s, e) => { if (!PickDialog.Waiting) { host.Idle(); } };
            Application.ThreadException += (s, e) => host.Log("Unhandled in an add-in's form: " + Host.Describe(e.Exception));
            // Escape in the host's window cancels the waiting pick, as in the drawing area. The pick
            // waits in a DoEvents loop, where a typed key reaches no ProcessCmdKey: it comes as a key;
            // the Escape a command's form sends (PressHelper) comes to ProcessCmdKey alone.
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape && PickDialog.Waiting) { PickDialog.CancelWaiting(); } };
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape && PickDialog.Waiting) { PickDialog.CancelWaiting(); return true; }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private Button MakeButton(RibbonItem item)
        {
            var button = new Button { Text = item.ItemText, Size = new Size(90, 80), TextImageRelation = TextImageRelation.ImageAboveText, Image = LoadImage(item) };
            new ToolTip().SetToolTip(button, item.ToolTip ?? item.ItemText);
            var push = item as PushButton;
            if (push != null)
            {
                button.Tag = push;
                button.Click += (s, e) => host.Run(push);
                return button;
            }
            var pulldown = (PulldownButton)item;
            button.Text += " ▾";
            var menu = new ContextMenuStrip();
            foreach (PushButton command in pulldown.GetItems())
            {
                menu.Items.Add(command.ItemText, null, (s, e) => host.Run(command));
            }
            button.Click += (s, e) => menu.Show(button, new Point(0, button.Height));
            return button;
        }

        /// <summary>The button's large image: the file the stand-in's BitmapImage names.</summary>
        private static Image LoadImage(RibbonItem item)
        {
            var image = typeof(RibbonButton).GetProperty("LargeImage").GetValue(item, null) as System.Windows.Media.Imaging.BitmapImage;
            if (image == null || image.UriSource == null || !File.Exists(image.UriSource.LocalPath)) { return null; }
            using (var stream = new MemoryStream(File.ReadAllBytes(image.UriSource.LocalPath)))
            {
                return new Bitmap(Image.FromStream(stream), 32, 32);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            idling.Start();
            if (pressClassName != null) { BeginInvoke((Action)Press); }
        }

        /// <summary>Presses the button of the command class given at start (full or short name).</summary>
        private void Press()
        {
            PushButton button = host.Ribbon().SelectMany(t => t.Value).SelectMany(p => p.GetItems())
                .SelectMany(i => i is PulldownButton ? ((PulldownButton)i).GetItems().Cast<RibbonItem>() : new[] { i })
                .OfType<PushButton>().FirstOrDefault(b => b.ClassName == pressClassName || b.ClassName.EndsWith("." + pressClassName));
            if (button == null) { host.Log("No button runs " + pressClassName); return; }
            host.Run(button);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            idling.Stop();
            host.Shutdown();
            base.OnFormClosed(e);
        }
    }
}
