// Plain stand-in of the host's picking in the drawing area: asked when a command picks and no
// answer is queued. Elements are chosen from a list of the active document's elements, a point
// is typed as "x,y,z" (feet); Cancel (or any other kind of pick) cancels the pick.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitHost
{
    internal static class PickDialog
    {
        public static object Ask(UIApplication uiapp, string prompt, Type wanted)
        {
            bool point = wanted == typeof(XYZ);
            bool many = typeof(System.Collections.IEnumerable).IsAssignableFrom(wanted);
            if (!point && !many && wanted != typeof(Reference)) { return null; }
            using (var form = new Form { Text = "Pick: " + prompt, Size = new Size(420, 360), StartPosition = FormStartPosition.CenterParent })
            {
                var list = new ListBox { Dock = DockStyle.Fill, SelectionMode = many ? SelectionMode.MultiExtended : SelectionMode.One };
                var text = new TextBox { Dock = DockStyle.Top, Text = "0,0,0" };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35, FlowDirection = FlowDirection.RightToLeft };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                form.Controls.Add(point ? (Control)text : list);
                form.Controls.Add(buttons);
                form.Controls.Add(new Label { Dock = DockStyle.Top, Text = prompt });
                if (!point)
                {
                    Document document = uiapp.ActiveUIDocument.Document;
                    foreach (Element element in new FilteredElementCollector(document).WhereElementIsNotElementType())
                    {
                        list.Items.Add(new Choice(element));
                    }
                }
                if (form.ShowDialog() != DialogResult.OK) { return null; }
                if (point)
                {
                    double[] xyz = text.Text.Split(',').Select(double.Parse).ToArray();
                    return new XYZ(xyz[0], xyz[1], xyz[2]);
                }
                List<Element> chosen = list.SelectedItems.Cast<Choice>().Select(c => c.Element).ToList();
                if (chosen.Count == 0) { return null; }
                return many ? (object)chosen : chosen[0];
            }
        }

        private class Choice
        {
            public Choice(Element element) { Element = element; }
            public Element Element { get; private set; }
            public override string ToString()
            {
                return Element.Id.IntegerValue + "  " + (Element.Category == null ? Element.GetType().Name : Element.Category.Name) + "  " + Element.Name;
            }
        }
    }
}
