// Replacement of the structural database engine (OFCEP), written from both sides: the records
// that ZENTANOR.T3ptInterfaceWrap stores in the model database (OcDataStore) and the .rit
// text that ZENTANOR.T3ptToRevit reads back (LoadDataManage, DataConvert.GetRit and the
// File*Data classes: one "*TITLE" line per section, then comma separated rows, lengths in mm).
// Only what that reader reads and the database holds is written: floors, nodes with their floor, sections,
// thicknesses, the members with their floor and end eccentricities, the axes, and the joints
// that the model gives with their parts (OcJoint).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Zentanor.T3ptEntityData.Db.Axis;
using Zentanor.T3ptEntityData.DCPData.OfcepB_Property;
using Zentanor.T3ptEntityData.DCPData.Ofcep_Db_Post;
using Zentanor.T3ptEntityData.Ge;

namespace OFCEP
{
    internal static class OcRitFile
    {
        /// <summary>The member record classes and the element type the reader builds from each.</summary>
        static readonly string[][] sMembers =
        {
            new[] { "CDataDcpPBeam", "BEAM" }, new[] { "CDataDcpPBrace", "BRACE" }, new[] { "CDataDcpPColumn", "COLUMN" },
            new[] { "CDataDcpPWall", "WALL" }, new[] { "CDataDcpPSlab", "SLAB" },
        };

        /// <summary>
        /// The section type names the reader knows, for a section that carries only its type (the
        /// add-in's section export stores it so); a section with a shape name is written by it.
        /// </summary>
        static readonly Dictionary<ESectType, string> sSectNames = new Dictionary<ESectType, string>
        {
            { ESectType.Circle, "圆钢" }, { ESectType.RectPipe, "矩形钢管" }, { ESectType.Angle, "角钢" },
            { ESectType.RollSlotted, "卷边槽钢" }, { ESectType.FlatSteel, "扁钢" }, { ESectType.SteelPlate, "中空夹层钢板" },
            { ESectType.SteelPipeRing, "钢管圈梁" }, { ESectType.NormalSlotted, "普通槽钢" }, { ESectType.Isteel, "普通工字钢" },
            { ESectType.HShaped, "工字钢" }, { ESectType.TaperedIsteel, "变截面工字钢" }, { ESectType.RailSteel, "轨梁轨梁" },
            { ESectType.CirclePipe, "圆管" }, { ESectType.TShaped, "T型钢" },
        };

        /// <summary>Writes the database as .rit text; false when the file can't be written.</summary>
        internal static bool Write(OcDataStore data, string fileName)
        {
            List<string> lines = new List<string> { "*FLOOR" };
            int index = 0;
            foreach (int h in Keys(data, "CDataPFloor"))
            {
                // The reader drops empty fields, so an unnamed floor is named by its handle.
                TDbPFloor floor = new TDbPFloor();
                data.Fill(h, floor);
                lines.Add(Row(h, index++, string.IsNullOrEmpty(floor.mName) ? h.ToString() : floor.mName, floor.mHeight, floor.mEleVation));
            }
            lines.Add("*NODE");
            // A node's floor goes with the members' floors, as the reader looks it up there.
            List<string> groups = new List<string> { "*ELEMENTGROUP" };
            foreach (int h in Keys(data, "CDataPNode"))
            {
                TDbPNode node = new TDbPNode();
                data.Fill(h, node);
                lines.Add(Row(h, node.mCenter.X, node.mCenter.Y, node.mCenter.Z));
                groups.Add(Row(h, node.mIdFloor));
            }
            lines.Add("*SECTION");
            foreach (int h in Keys(data, "CDataSect"))
            {
                // id, type, shape, D1..D10: the reader takes the shape and ten sizes as the section values.
                TDbSect sect = new TDbSect();
                data.Fill(h, sect);
                string name = sect.mData.mShape;
                if (string.IsNullOrEmpty(name) && !sSectNames.TryGetValue((ESectType)sect.mData.mSectType, out name))
                {
                    continue;
                }
                lines.Add(Row(new object[] { h, name, sect.mData.mSectType }.Concat(Enumerable.Range(0, 10)
                    .Select(i => (object)(i < sect.mData.Size.Count ? sect.mData.Size[i] : 0))).ToArray()));
            }
            lines.Add("*THICK");
            foreach (int h in Keys(data, "CDataThick"))
            {
                TDbThick thick = new TDbThick();
                data.Fill(h, thick);
                lines.Add(Row(h, string.IsNullOrEmpty(thick.mName) ? Num(thick.mThick) : thick.mName, thick.mThick));
            }
            List<string> elements = new List<string> { "*ELEMENT" };
            List<string> eccentricities = new List<string> { "*ECCENTRICITY" };
            foreach (string[] member in sMembers)
            {
                foreach (int h in Keys(data, member[0]))
                {
                    // id, type, material, section, then the two end nodes, angle and bulge (a slab: its outline nodes).
                    Dictionary<string, string> values = new Dictionary<string, string>();
                    data.Parameters(h, values);
                    TDbPMemb memb = new TDbPMemb();
                    if (!data.Fill(int.Parse(values["mMembId"]), memb) || memb.mIdNodes.Count < 2)
                    {
                        continue;
                    }
                    int first = memb.mIdNodes[0];
                    int last = memb.mIdNodes[memb.mIdNodes.Count - 1];
                    List<object> row = new List<object> { h, member[1], memb.mIdMat, memb.mIdSect };
                    if (member[1] == "SLAB")
                    {
                        row.AddRange(memb.mIdNodes.Cast<object>());
                    }
                    else
                    {
                        row.AddRange(new object[] { first, last, Value(values, "mAngle"), Value(values, "m_dBulge") });
                    }
                    elements.Add(Row(row.ToArray()));
                    groups.Add(Row(h, Value(values, "mIdFloor")));
                    TDbVector3 eccI = new TDbVector3(), eccJ = new TDbVector3();
                    if (data.Fill(h, "mVecEccentricityI", eccI) && data.Fill(h, "mVecEccentricityJ", eccJ))
                    {
                        eccentricities.Add(Row(h, first, eccI.X, eccI.Y, eccI.Z));
                        eccentricities.Add(Row(h, last, eccJ.X, eccJ.Y, eccJ.Z));
                    }
                }
            }
            foreach (int h in Keys(data, "CDataDcpPAxis"))
            {
                TDbDcpPAxis axis = new TDbDcpPAxis();
                data.Fill(h, axis);
                if (axis.mPointIds.Count > 1)
                {
                    elements.Add(Row(h, "GRID", 0, 0, axis.mPointIds[0].mPointID, axis.mPointIds[axis.mPointIds.Count - 1].mPointID, 0, 0));
                }
            }
            lines.AddRange(elements);
            lines.AddRange(groups);
            lines.AddRange(eccentricities);
            // id, number, node, member, "x y z" direction, "x y z" offset.
            lines.Add("*JOINTNODE");
            foreach (int h in OcJoint.Nodes())
            {
                lines.Add(Row(h, OcJoint.Int(h, "mNum"), OcJoint.Int(h, "mIdNode"), OcJoint.Int(h, "mMembId"),
                    Xyz(OcJoint.Vector(h, "mVector")), Xyz(OcJoint.Vector(h, "mOffset"))));
            }
            // Per part: id, kind and its own fields; then number, "x y z" offset and the three angles.
            lines.Add("*ACCESSORY");
            foreach (int h in Keys(data, OcJoint.PartClass))
            {
                lines.Add(Row(h, OcJoint.Value(h, "mType"), OcJoint.Value(h, "mValues")));
                lines.Add(Row(OcJoint.Int(h, "mNum"), Xyz(OcJoint.Vector(h, "mTranslate")),
                    Double(h, "mHeading"), Double(h, "mPitch"), Double(h, "mBank")));
            }
            try
            {
                // The reader reads the file in the system's default code page.
                File.WriteAllLines(fileName, lines, Encoding.Default);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        static IEnumerable<int> Keys(OcDataStore data, string className)
        {
            SortedDictionary<int, int> keys = new SortedDictionary<int, int>();
            data.Keys(className, keys);
            return keys.Keys;
        }

        /// <summary>A plain value of the record, "0" when the record has no such member.</summary>
        static string Value(Dictionary<string, string> values, string member)
        {
            string value;
            return values.TryGetValue(member, out value) ? value : "0";
        }

        static string Xyz(TDbVector3 v)
        {
            return Num(v.X) + " " + Num(v.Y) + " " + Num(v.Z);
        }

        static double Double(int handle, string member)
        {
            double value;
            return double.TryParse(OcJoint.Value(handle, member), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        static string Num(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        static string Row(params object[] fields)
        {
            return string.Join(",", fields.Select(f => f is double ? Num((double)f) : Convert.ToString(f, CultureInfo.InvariantCulture)));
        }
    }
}
