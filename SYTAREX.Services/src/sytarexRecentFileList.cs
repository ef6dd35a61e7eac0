using System;
using System.Windows.Forms;

namespace SYTAREX.Services
{
    /// <summary>
    /// Recently used files, newest first, shown under a menu item and kept in an AppSetting.
    /// </summary>
    public class sytarexRecentFileList
    {
        readonly ToolStripMenuItem _menu;
        readonly string _settingName;
        readonly FavoriteList<string> _files = new FavoriteList<string>();

        public event Action<string> OpenRecentFile;

        /// <param name="SettingName">AppSetting holding the list; null for "RecentFiles"</param>
        public sytarexRecentFileList(ToolStripMenuItem Menu, string SettingName)
        {
            _menu = Menu;
            _settingName = SettingName ?? "RecentFiles";
            foreach (string file in sytarexRegistry.AppSetting.Load(_settingName).Split('|'))
                if (file.Length > 0) _files.Add(file);
            FillMenu();
        }

        /// <summary>
        /// Puts the file at the top of the list; the oldest drops off when the list is full.
        /// </summary>
        public void Add(string FileName)
        {
            _files.Remove(FileName);
            _files.Add(FileName);
            sytarexRegistry.AppSetting.Save(_settingName, string.Join("|", _files));
            FillMenu();
        }

        void FillMenu()
        {
            _menu.DropDownItems.Clear();
            for (int i = _files.Count - 1; i >= 0; i--)
            {
                string file = _files[i];
                _menu.DropDownItems.Add(file, null, (sender, e) => OpenRecentFile?.Invoke(file));
            }
            _menu.Enabled = _files.Count > 0;
        }
    }
}
