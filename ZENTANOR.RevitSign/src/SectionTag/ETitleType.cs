/*
 * Defines four title kinds, with Inland fixed at zero and Overseas, Cut and Custom numbered one to
 * three after it.
 */
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll;
using View = Autodesk.Revit.DB.View;
using WinForm = System.Windows.Forms;
using WinInput = System.Drawing;

namespace ZENTANOR.RevitSign.SectionTag
{
    public enum ETitleType 
    {
        Inland= 0, 
        Overseas , 
        Cut , 
        Custom  
    }
}
