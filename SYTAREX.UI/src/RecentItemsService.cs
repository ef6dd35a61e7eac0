using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using SYTAREX.Services;

namespace SYTAREX.UI
{
    /// <summary>
    /// A menu slot for one recent item; RecentItemsService fills it and hides it when unused.
    /// </summary>
    public class ToolStripMenuRecentItem : ToolStripMenuItem
    {
        /// <summary>
        /// The full item the slot stands for (its Text may be shortened).
        /// </summary>
        public string Item { get; internal set; }
    }

    /// <summary>
    /// Shows the recent items kept in the AppSetting named RecentItemType ('|'-separated,
    /// newest first) in the ToolStripMenuRecentItem slots of DropDown. Picking one moves it to
    /// the top and raises ItemSelected.
    /// </summary>
    public class RecentItemsService : Component
    {
        public enum RecentItemTypes
        {
            /// <summary>Items are shown as they are.</summary>
            Text,
            /// <summary>Items are paths; the slots show the file name only.</summary>
            Files
        }

        public delegate void RecentItemSelectedDelegate(object sender, string Item);

        public event RecentItemSelectedDelegate ItemSelected;

        private ToolStripDropDownItem _dropDown;

        public string RecentItemType = "RecentItems";
        public RecentItemTypes RecentMode = RecentItemTypes.Text;

        public RecentItemsService(IContainer container)
        {
            container.Add(this);
        }

        public ToolStripDropDownItem DropDown
        {
            get { return _dropDown; }
            set
            {
                if (_dropDown != null) _dropDown.DropDownOpening -= DropDown_Opening;
                _dropDown = value;
                if (_dropDown != null) _dropDown.DropDownOpening += DropDown_Opening;
            }
        }

        private List<string> LoadItems()
        {
            List<string> items = new List<string>();
            foreach (string item in sytarexRegistry.AppSetting.Load(RecentItemType, "").Split('|'))
                if (item.Length > 0 && !items.Contains(item)) items.Add(item);
            return items;
        }

        private void DropDown_Opening(object sender, System.EventArgs e)
        {
            List<string> items = LoadItems();
            int i = 0;
            foreach (ToolStripItem slot in _dropDown.DropDownItems)
            {
                ToolStripMenuRecentItem recent = slot as ToolStripMenuRecentItem;
                if (recent == null) continue;
                recent.Click -= Item_Click;
                recent.Visible = i < items.Count;
                if (i < items.Count)
                {
                    recent.Item = items[i];
                    recent.Text = RecentMode == RecentItemTypes.Files ? Path.GetFileName(items[i]) : items[i];
                    recent.Click += Item_Click;
                }
                i++;
            }
        }

        /// <summary>
        /// Puts the item at the top of the recent items.
        /// </summary>
        public void Add(string item)
        {
            List<string> items = LoadItems();
            items.Remove(item);
            items.Insert(0, item);
            sytarexRegistry.AppSetting.Save(RecentItemType, string.Join("|", items));
        }

        private void Item_Click(object sender, System.EventArgs e)
        {
            string item = ((ToolStripMenuRecentItem)sender).Item;
            Add(item);
            if (ItemSelected != null) ItemSelected(this, item);
        }
    }
}
