/*
 * Contracts for a list of named, checkable entries that can be reordered by index, then saved,
 * cancelled or reset.
 */
using System.Collections.Generic;
using System.Windows;
namespace ZENTANOR.FamilyDB.UIs
{
    public interface ICheckedBoxData 
    {
        string DisplayName { get; }
        bool Checked { get; set; }
    }

    public interface ICheckedListBoxData
    {
        IList<ICheckedBoxData> Items { get; }
        void MoveUp(int index);
        void MoveDown(int index);
        void Save();
        void Cancel();
        void ReSet();
    }
}
