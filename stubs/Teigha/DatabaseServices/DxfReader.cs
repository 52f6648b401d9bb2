// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: reads the ENTITIES section of a DXF text file (pairs of lines,
// a group code and its value) into the model space, or the paper space for an entity marked 67 = 1.
// It makes the kinds of entity the callers convert: LINE, ARC, CIRCLE, TEXT, LWPOLYLINE and SOLID,
// with their common groups (5 handle, 8 layer, 6 line type, 62 colour, 48 line type scale,
// 370 line weight, 60 visibility, 39 thickness, 210/220/230 normal); other entities are skipped.
// Coordinates are taken as given (drawings in the XY plane).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
    internal static class DxfReader
    {
        internal const string ModelSpace = "*Model_Space";
        internal const string PaperSpace = "*Paper_Space";

        internal static void Read(TextReader reader, BlockTable table)
        {
            BlockTableRecord model = table.GetOrAdd(ModelSpace);
            BlockTableRecord paper = table.GetOrAdd(PaperSpace);
            string section = null;
            string type = null;
            List<KeyValuePair<int, string>> groups = new List<KeyValuePair<int, string>>();
            bool first = true;
            string codeLine;
            while ((codeLine = reader.ReadLine()) != null)
            {
                int code;
                if (!int.TryParse(codeLine.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
                {
                    if (first)
                        throw new InvalidDataException("The drawing is not DXF text, the only form read here.");
                    throw new InvalidDataException("Bad DXF group code: " + codeLine);
                }
                first = false;
                string value = reader.ReadLine() ?? "";
                if (code != 0)
                {
                    if (type != null) groups.Add(new KeyValuePair<int, string>(code, value));
                    else if (code == 2 && section == "") section = value.Trim();
                    continue;
                }
                if (type != null && section == "ENTITIES")
                {
                    Entity entity = Make(type, groups);
                    if (entity != null) (Int(groups, 67, 0) == 1 ? paper : model).Add(entity);
                }
                groups.Clear();
                type = null;
                value = value.Trim();
                if (value == "SECTION") section = "";
                else if (value == "ENDSEC" || value == "EOF") section = null;
                else if (section == "ENTITIES") type = value;
            }
        }

        private static Entity Make(string type, List<KeyValuePair<int, string>> g)
        {
            Entity entity;
            switch (type)
            {
                case "LINE":
                    entity = new Line(Pt(g, 10), Pt(g, 11)) { Normal = Normal(g), Thickness = Num(g, 39, 0) };
                    break;
                case "CIRCLE":
                    entity = new Circle(Pt(g, 10), Num(g, 40, 0)) { Normal = Normal(g), Thickness = Num(g, 39, 0) };
                    break;
                case "ARC":
                    entity = new Arc(Pt(g, 10), Num(g, 40, 0), Rad(Num(g, 50, 0)), Rad(Num(g, 51, 0)))
                    {
                        Normal = Normal(g),
                        Thickness = Num(g, 39, 0)
                    };
                    break;
                case "TEXT":
                    int flags = Int(g, 71, 0);
                    entity = new DBText
                    {
                        TextString = Str(g, 1, ""),
                        Position = Pt(g, 10),
                        AlignmentPoint = Pt(g, 11),
                        IsDefaultAlignment = Int(g, 72, 0) == 0 && Int(g, 73, 0) == 0,
                        Height = Num(g, 40, 0),
                        Rotation = Rad(Num(g, 50, 0)),
                        WidthFactor = Num(g, 41, 1),
                        Oblique = Rad(Num(g, 51, 0)),
                        TextStyleName = Str(g, 7, "STANDARD"),
                        IsMirroredInX = (flags & 2) != 0,
                        IsMirroredInY = (flags & 4) != 0,
                        Normal = Normal(g),
                        Thickness = Num(g, 39, 0)
                    };
                    break;
                case "SOLID":
                    Point3d third = Pt(g, 12);
                    entity = new Solid(new[] { Pt(g, 10), Pt(g, 11), third, Has(g, 13) ? Pt(g, 13) : third })
                    {
                        Normal = Normal(g),
                        Thickness = Num(g, 39, 0)
                    };
                    break;
                case "LWPOLYLINE":
                    entity = Polyline(g);
                    break;
                default:
                    return null;
            }
            entity.Handle = new Handle(long.Parse(Str(g, 5, "0").Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
            entity.Layer = Str(g, 8, "0");
            entity.Linetype = Str(g, 6, "BYLAYER");
            entity.ColorIndex = Int(g, 62, 256);
            entity.LinetypeScale = Num(g, 48, 1);
            entity.LineWeight = (LineWeight)Int(g, 370, (int)LineWeight.ByLayer);
            entity.Visible = Int(g, 60, 0) == 0;
            return entity;
        }

        /// <summary>Vertices come as 10/20 pairs, each followed by its own 40, 41 and 42.</summary>
        private static Polyline Polyline(List<KeyValuePair<int, string>> g)
        {
            Polyline pline = new Polyline
            {
                ConstantWidth = Num(g, 43, 0),
                Elevation = Num(g, 38, 0),
                Normal = Normal(g),
                Thickness = Num(g, 39, 0)
            };
            pline.SetClosed((Int(g, 70, 0) & 1) != 0);
            foreach (KeyValuePair<int, string> pair in g)
            {
                double v = pair.Key == 10 || pair.Key == 20 || pair.Key == 40 || pair.Key == 41 || pair.Key == 42
                    ? Parse(pair.Value) : 0;
                if (pair.Key == 10) pline.AddVertex(v, 0, pline.ConstantWidth, pline.ConstantWidth, 0);
                else if (pline.NumberOfVertices == 0) continue;
                else if (pair.Key == 20) pline.SetLastVertex(v, null, null, null);
                else if (pair.Key == 40) pline.SetLastVertex(null, v, null, null);
                else if (pair.Key == 41) pline.SetLastVertex(null, null, v, null);
                else if (pair.Key == 42) pline.SetLastVertex(null, null, null, v);
            }
            return pline;
        }

        private static bool Has(List<KeyValuePair<int, string>> g, int code)
        {
            return g.Exists(p => p.Key == code);
        }

        private static string Str(List<KeyValuePair<int, string>> g, int code, string defaultValue)
        {
            int i = g.FindIndex(p => p.Key == code);
            return i < 0 ? defaultValue : g[i].Value;
        }

        private static double Parse(string value)
        {
            return double.Parse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static double Num(List<KeyValuePair<int, string>> g, int code, double defaultValue)
        {
            return Has(g, code) ? Parse(Str(g, code, "")) : defaultValue;
        }

        private static int Int(List<KeyValuePair<int, string>> g, int code, int defaultValue)
        {
            return Has(g, code) ? int.Parse(Str(g, code, "").Trim(), CultureInfo.InvariantCulture) : defaultValue;
        }

        private static double Rad(double degrees)
        {
            return degrees * Math.PI / 180;
        }

        private static Point3d Pt(List<KeyValuePair<int, string>> g, int xCode)
        {
            return new Point3d(Num(g, xCode, 0), Num(g, xCode + 10, 0), Num(g, xCode + 20, 0));
        }

        private static Vector3d Normal(List<KeyValuePair<int, string>> g)
        {
            return new Vector3d(Num(g, 210, 0), Num(g, 220, 0), Num(g, 230, 1));
        }
    }
}
