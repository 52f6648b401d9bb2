using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 执行动作参数: a change to one element gathered first and made later by Execute, so that
    /// the element is changed after the elements it refers to (levels) are in place.
    /// </summary>
    public class ExecuteParameters
    {
        public ExecuteParameters(Element element, ExecuteActions action)
        {
            this.Element = element;
            this.Action = action;
            this.LevelParameters = new Dictionary<BuiltInParameter, ElementId>();
            this.OffsetParameters = new Dictionary<BuiltInParameter, double>();
        }

        public Element Element { get; private set; }
        public ExecuteActions Action { get; private set; }

        /// <summary>The level parameters to set, with their new levels.</summary>
        public Dictionary<BuiltInParameter, ElementId> LevelParameters { get; private set; }

        /// <summary>The offset parameters to set, with their new values (internal units).</summary>
        public Dictionary<BuiltInParameter, double> OffsetParameters { get; private set; }

        /// <summary>The new location point (SetLocationPoint).</summary>
        public XYZ LocationPoint { get; set; }

        /// <summary>The new location curve (SetLocationCurve).</summary>
        public Curve LocationCurve { get; set; }

        /// <summary>
        /// Makes the change: sets the parameters, or moves the element to its new point or curve.
        /// </summary>
        public void Execute()
        {
            switch (this.Action)
            {
                case ExecuteActions.SetLocationPoint:
                    LocationPoint point = this.Element.Location as LocationPoint;
                    if (point != null && this.LocationPoint != null)
                    {
                        point.Point = this.LocationPoint;
                    }
                    break;
                case ExecuteActions.SetLocationCurve:
                    LocationCurve curve = this.Element.Location as LocationCurve;
                    if (curve != null && this.LocationCurve != null)
                    {
                        curve.Curve = this.LocationCurve;
                    }
                    break;
                default:
                    foreach (KeyValuePair<BuiltInParameter, ElementId> kv in this.LevelParameters)
                    {
                        this.Element.SetParameter(kv.Key, kv.Value);
                    }
                    foreach (KeyValuePair<BuiltInParameter, double> kv in this.OffsetParameters)
                    {
                        this.Element.SetParameter(kv.Key, kv.Value);
                    }
                    break;
            }
        }
    }
}
