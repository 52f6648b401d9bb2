/*
 * Extends the foundation configuration with a creation style, a family file service and a Windows
 * Forms window exposed as the owner form.
 */
using System.Windows.Forms;
using ZENTANOR.Foundation.Service;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Foundation
{
    public interface IFoundationSetup:IFoundationConfig
    {
        CreateStyles CreateType { get; }
        IFamilyFileService FamilyFileService { get; }
        Form OwnerForm { get; }
    }
}
