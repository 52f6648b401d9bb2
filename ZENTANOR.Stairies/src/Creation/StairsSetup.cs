/*
 * Declares setup contracts per stair kind, each adding IStairsSetup's validation and owner form to
 * its matching config interface.
 */
using System.Windows.Forms;
using sWin = System.Windows;
using ZENTANOR.Stairies.Service;

namespace ZENTANOR.Stairies.Creation
{
    public interface IStairsSetup : IStairsConfig
    {
        bool ValidateParams();
        Form OwnerForm { get; }
    }

    public interface IElecStairsSetup : IStairsSetup, IElecStairsConfig
    {
        string SubType { get; }
    }

    public interface IAutoStairsSetup : IStairsSetup, IAutoStairsConfig
    {
    }

    public interface IFloorStairsSetup : IStairsSetup, IFloorStairsConfig
    {
    }

    public interface IArcStairsSetup : IStairsSetup, IArcStairsConfig
    {
    }

    /// <summary>
    /// Extends the arc setup, so a triangle setup is accepted wherever an arc setup is.
    /// </summary>
    public interface ITriangleSetup : IArcStairsSetup, ITriangleConfig
    {
    }
}
