// Plain stand-in of the host's picking in the drawing area: asked when a command picks and no
// answer is queued. Elements are chosen from a list of the active document's elements (a single
// one with the point picked on it; a face, point or edge pick takes the face or edge nearest that point), a point is
// typed as "x,y,z" (feet), a box as its two corners;
// Enter answers; Cancel, closing the dialog or Escape (in it or in the host's window) cancels
// the pick. As in the drawing area, the other windows (a command's modeless form) stay usable
// while the pick waits.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace RevitHost
{
    internal static class PickDialog
    {
        private static Form waiting;

        /// <summary>Whether a pick waits for its answer.</summary>
        public static bool Waiting { get { return waiting != null; } }

        /// <summary>Cancels the waiting pick, as Escape does in the drawing area.</summary>
        public static void CancelWaiting()
        {
            if (waiting != null) { waiting.DialogResult = DialogResult.Cancel; }
        }

        public static object Ask(UIApplication uiapp, string prompt, Type wanted)
        {
            bool point = wanted == typeof(XYZ);
            bool box = wanted == typeof(PickedBox);
            bool many = typeof(System.Collections.IEnumerable).IsAssignableFrom(wanted);
            if (!point && !box && !many && wanted != typeof(Reference)) { return null; }
            using (var form = new Form { Text = "Pick: " + prompt, Size = new Size(420, 360), StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false })
            {
                var list = new ListBox { Dock = DockStyle.Fill, SelectionMode = many ? SelectionMode.MultiExtended : SelectionMode.One };
                var text = new TextBox { Dock = DockStyle.Top, Text = "0,0,0" };
                var second = new TextBox { Dock = DockStyle.Top, Text = "10,10,0" };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35, FlowDirection = FlowDirection.RightToLeft };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // The pick waits in a DoEvents loop, which under Mono hands no dialog keys to the form.
                form.KeyPreview = true;
                form.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { ok.PerformClick(); } else if (e.KeyCode == Keys.Escape) { cancel.PerformClick(); } };
                if (box) { form.Controls.Add(second); }
                form.Controls.Add(point || box ? (Control)text : list);
                if (wanted == typeof(Reference)) { form.Controls.Add(text); }
                form.Controls.Add(buttons);
                form.Controls.Add(new Label { Dock = DockStyle.Top, Text = prompt });
                if (!point && !box)
                {
                    Document document = uiapp.ActiveUIDocument.Document;
                    foreach (Element element in new FilteredElementCollector(document).WhereElementIsNotElementType())
                    {
                        list.Items.Add(new Choice(element));
                    }
                }
                if (!Wait(form)) { return null; }
                if (point) { return ToXYZ(text.Text); }
                if (box) { return new PickedBox(ToXYZ(text.Text), ToXYZ(second.Text)); }
                List<Element> chosen = list.SelectedItems.Cast<Choice>().Select(c => c.Element).ToList();
                if (chosen.Count == 0) { return null; }
                return many ? (object)chosen : new Reference(chosen[0], ToXYZ(text.Text), null);
            }
        }

        /// <summary>Shows the dialog beside the other windows and waits for OK; false when cancelled or closed.</summary>
        private static bool Wait(Form form)
        {
            Form outer = waiting;
            waiting = form;
            try
            {
                form.Show();
                while (form.Visible && form.DialogResult == DialogResult.None)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                return form.DialogResult == DialogResult.OK;
            }
            finally
            {
                waiting = outer;
            }
        }

        private static XYZ ToXYZ(string text)
        {
            double[] xyz = text.Split(',').Select(double.Parse).ToArray();
            return new XYZ(xyz[0], xyz[1], xyz[2]);
        }

        private class Choice
        {
            public Choice(Element element) { Element = element; }
            public Element Element { get; private set; }
            public override string ToString()
            {
                // A placed family type shows as its family and type, as the host labels it.
                FamilyInstance instance = Element as FamilyInstance;
                string name = instance != null && instance.Symbol != null && instance.Symbol.Family != null ? instance.Symbol.Family.Name + " : " + instance.Symbol.Name : Element.Name;
                return Element.Id.IntegerValue + "  " + (Element.Category == null ? Element.GetType().Name : Element.Category.Name) + "  " + name;
            }
        }
    }
}
