/*
 * Wraps a Revit element and classifies it by runtime type as whole stairs, a run or landing, a
 * path, or a railing part.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace ZENTANOR.Stairies.Service {
    public class StairsObject {
        public StairsObject(Element element) {
            this.Element = element;
        }

        public Element Element { get; protected set; }
        public StairsClassType ClassType {
            get {
                // A null element, or any type other than the six tested, returns Unknow; the first
                // matching test wins.
                Element element = this.Element;
                if (element != null) {
                    // 1．最高层：楼梯梯段；
                    if (element is Stairs) {
                        return StairsClassType.Stairs;
                    }
                    // 2．第二层：梯段、休息平台
                    if (element is StairsRun) {
                        return StairsClassType.StairsRun;
                    }
                    if (element is StairsLanding) {
                        return StairsClassType.StairsLanding;
                    }
                    // 3．第三层：梯段路径和扶手；
                    if (element is StairsPath) {
                        return StairsClassType.StairsPath;
                    }
                    if (element is Railing) {
                        return StairsClassType.Railing;
                    }
                    if (element is HandRail) {
                        return StairsClassType.HandRail;
                    }
                }
                return StairsClassType.Unknow;

            }
        }
    }
}
