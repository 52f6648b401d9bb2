// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.UI
{
    /// <summary>A panel of a ribbon tab, holding buttons in order (stacked ones one after another).</summary>
    public class RibbonPanel
    {
        private readonly List<RibbonItem> items = new List<RibbonItem>();

        internal RibbonPanel(string name)
        {
            Name = name;
            Title = name;
            Enabled = true;
            Visible = true;
        }

        public string Name { get; private set; }
        public string Title { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }

        public RibbonItem AddItem(RibbonItemData itemData)
        {
            RibbonItem item = Make(itemData);
            items.Add(item);
            return item;
        }

        public IList<RibbonItem> AddStackedItems(RibbonItemData item1, RibbonItemData item2)
        {
            return new List<RibbonItem> { AddItem(item1), AddItem(item2) };
        }

        public IList<RibbonItem> AddStackedItems(RibbonItemData item1, RibbonItemData item2, RibbonItemData item3)
        {
            return new List<RibbonItem> { AddItem(item1), AddItem(item2), AddItem(item3) };
        }

        /// <summary>A separator between items; it is not an item itself.</summary>
        public void AddSeparator()
        {
        }

        public IList<RibbonItem> GetItems() { return items.ToArray(); }

        private static RibbonItem Make(RibbonItemData data)
        {
            if (data is PushButtonData) { return new PushButton((PushButtonData)data); }
            if (data is PulldownButtonData) { return new PulldownButton((PulldownButtonData)data); }
            throw new ArgumentException("Only push and pull-down buttons can be added.");
        }
    }
}
