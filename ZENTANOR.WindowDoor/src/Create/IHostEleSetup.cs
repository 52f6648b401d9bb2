/*
 * Setup contract for placement: element kind, create mode, split count and owning form, plus
 * inherited configuration.
 */
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.WindowDoor.Service;

namespace ZENTANOR.WindowDoor.Create
{
    public interface IHostEleSetup : IHostEleConfig
    {
        TelementTypes HostTelementType { get; }

        HostCreateTypes CreateType { get; }

        int SplitCount { get; }

        Form OwnerForm { get; }
    }
}
