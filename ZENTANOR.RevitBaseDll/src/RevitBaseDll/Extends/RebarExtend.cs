/*
 * Document extensions that fetch rebar bar types and rebar shapes through the generic
 * FilterElements helper, passing null as its argument.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
namespace ZENTANOR.RevitBaseDll.Extends {
    public static class RebarExtend {
        public static List<RebarBarType> GetRebarBarType(this Document doc) {
            return doc.FilterElements<RebarBarType>(null);
        }

        public static List<RebarShape> GetRebarShape(this Document doc) {
            return doc.FilterElements<RebarShape>(null);
        }
    }
}
