/*
 * Classifies a license control-type string by substring matching into an AhenTypes value, then
 * derives an AhenTypeExtends mode (online, auto or offline) from that result and from whether the
 * text contains "Smart". The constructor stores the string once, and both properties recompute
 * from it on each read.
 */
using System;

namespace ZENTANOR.DotNetDll.Security2
{
    public class AhenTypeInfo
    {
        private string _Type;
        public AhenTypeInfo(string strType)
        {
            // Null becomes the empty string so the IndexOf calls below cannot throw; an empty
            // string classifies as Local.
            _Type = strType == null ? "" : strType;
        }

        public AhenTypes AhenType
        {
            get
            {
                // Tests run in order and the first match wins: "CloudUSB" gives Cloud, and
                // "SmartUSB" gives USB because USB is tested before Smart.
                if (_Type.IndexOf("Cloud") > -1)
                    return AhenTypes.Cloud;
                else if (_Type.IndexOf("Group") > -1)
                    return AhenTypes.Group;
                else if (_Type.IndexOf("Float") > -1)
                    return AhenTypes.Float;
                else if (_Type.IndexOf("Demo") > -1)
                    return AhenTypes.Demo;
                else if (_Type.IndexOf("USB") > -1)
                    return AhenTypes.USB;
                else if (_Type.IndexOf("Local") > -1 || _Type.Length <= 0 || _Type.IndexOf("Smart") > -1)
                    return AhenTypes.Local;
                else
                    return AhenTypes.Unknow;
            }
        }

        public AhenTypeExtends AhenTypeExtend
        {
            get
            {
                switch (AhenType)
                {
                    case AhenTypes.Cloud:
                        {
                            return AhenTypeExtends.OnLine;                         
                        }
                    case AhenTypes.Float:
                        {
                            return AhenTypeExtends.Auto;
                        }
                    case AhenTypes.Demo:
                        {
                            return AhenTypeExtends.OffLine;
                        }
                    case AhenTypes.USB:
                        {
                            if (_Type.IndexOf("Smart") > -1)
                                return AhenTypeExtends.Auto;
                            return AhenTypeExtends.OffLine;
                           
                        }
                    case AhenTypes.USB | AhenTypes.Local:
                    case AhenTypes.Group:
                    // For Group and Local, "Smart" in the text gives Auto: "SmartLocal" is Local,
                    // so Auto; "Local" alone gives OffLine.
                    case AhenTypes.Local:
                        {
                            if (_Type.IndexOf("Smart") > -1)
                                return AhenTypeExtends.Auto;
                            return AhenTypeExtends.OffLine;
                        }
                }
                // Unknow and any unlisted value end here as OffLine.
                return AhenTypeExtends.OffLine;
            }
        }
    }
}
