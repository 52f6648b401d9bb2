/*
 * Reads a pin joint from one text record whose fields are, in order, the id, the joint type text,
 * the X, Y and Z coordinates, an integer D and a scale.
 */
using System.Collections.Generic;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.T3ptToRevit
{
    public class Pin : JointBase
    {
        public double X
        {
            get;
            set;
        }

        public double Y
        {
            get;
            set;
        }

        public double Z
        {
            get;
            set;
        }

        public int D
        {
            get;
            set;
        }

        public double Scale
        {
            get;
            set;
        }

        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            Pin p = null;
            // At least seven fields are needed, shorter records give null, and the thickness list
            // plays no part in the result.
            if (values.Length > 6)
            {
                p = new Pin();
                p.Id = values[0].ToInt();
                p.TypeId = JointBase.GetTypeByStr(values[1]);
                p.X = values[2].ToDouble();
                p.Y = values[3].ToDouble();               
                p.Z = values[4].ToDouble();
                p.D = values[5].ToInt();
                p.Scale = values[6].ToDouble();
            }
            return p;
        }
    }
}
