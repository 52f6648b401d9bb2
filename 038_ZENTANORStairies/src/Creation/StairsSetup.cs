using System.Windows.Forms;
using RevitUtility;
using ZENTANOR.Stairies.Presentation;
using sWin = System.Windows;
using ZENTANOR.Stairies.Service;

namespace ZENTANOR.Stairies.Creation
{
    public interface IStairsSetup : IStairsConfig
    {
        /// <summary>
        /// Returns false when the entered parameters cannot be used to create stairs.
        /// </summary>
        bool ValidateParams();
        Form OwnerForm { get; }
    }

    public interface IElecStairsSetup : IStairsSetup, IElecStairsConfig
    {
        /// <summary>
        /// Extra classification for electrically driven stairs.
        /// </summary>
        string SubType { get; }
    }
}
