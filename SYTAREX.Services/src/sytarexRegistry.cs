/*
 * Keeps per-user settings in the current user's registry under a product-named key, opening (and
 * creating if needed) the key on every call and disposing it afterwards. AppSetting holds string
 * values at the key's root, with bool and int helpers that store text and read it back through
 * SafeDataCaster. FormSetting keeps each form class's bounds and window state in its own subkey.
 * Restore and InitMainForm find data only after Save has run for that form class.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SYTAREX.Services
{
    /// <summary>
    /// Per-user settings of the running program, kept under HKCU\Software\DorvaVio\&lt;product&gt;.
    /// </summary>
    public static class sytarexRegistry
    {
        static RegistryKey OpenKey(string SubKey)
        {
            // TrimEnd drops the trailing backslash left when ProductName is empty, so no double
            // separator appears when a subkey is added.
            string path = (@"Software\DorvaVio\" + Application.ProductName).TrimEnd('\\');
            // CreateSubKey opens an existing key or creates it, so even reads create the key.
            return Registry.CurrentUser.CreateSubKey(SubKey.Length == 0 ? path : path + "\\" + SubKey);
        }

        public static class AppSetting
        {
            public static string Load(string Key, string Default = "")
            {
                using (RegistryKey key = OpenKey(""))
                    return key.GetValue(Key, Default)?.ToString();
            }

            public static void Save(string Key, string Value)
            {
                using (RegistryKey key = OpenKey(""))
                    key.SetValue(Key, Value ?? "");
            }

            public static bool SettingExists(string Key)
            {
                using (RegistryKey key = OpenKey(""))
                    return key.GetValue(Key) != null;
            }

            /// <summary>
            /// Passing null as the default lets a missing value reach ToBool as null and fall back
            /// to Default; stored "True"/"False" parse back through bool.TryParse.
            /// </summary>
            public static bool LoadBool(string Key, bool Default = false) => SafeDataCaster.ToBool(Load(Key, null), Default);

            public static void SaveBool(string Key, bool Value) => Save(Key, Value.ToString());

            public static int LoadInt(string Key, int Default = 0) => SafeDataCaster.ToInt(Load(Key, null), Default);

            /// <summary>
            /// Invariant digits with no separators read back the same through LoadInt's
            /// current-culture parsing.
            /// </summary>
            public static void SaveInt(string Key, int Value) => Save(Key, Value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Window placement of each form class, under the Forms\&lt;form type&gt; subkey.
        /// </summary>
        public static class FormSetting
        {
            /// <summary>
            /// Keyed by the short class name, so every instance of a form class shares one entry.
            /// </summary>
            static RegistryKey OpenKey(Form form) => sytarexRegistry.OpenKey(@"Forms\" + form.GetType().Name);

            public static void Load(Form form) => Restore(form, true);

            public static void LoadSize(Form form) => Restore(form, false);

            static void Restore(Form form, bool Position)
            {
                using (RegistryKey key = OpenKey(form))
                {
                    // No Width means the form was never saved, so it keeps its designed size and
                    // position.
                    if (key.GetValue("Width") == null) return;
                    // A missing or unreadable Height falls back to the form's current value.
                    Size size = new Size(SafeDataCaster.ToInt(key.GetValue("Width"), form.Width), SafeDataCaster.ToInt(key.GetValue("Height"), form.Height));
                    if (!Position)
                    {
                        form.Size = size;
                        return;
                    }
                    // Manual start position keeps the restored location from being replaced when
                    // the form is shown.
                    form.StartPosition = FormStartPosition.Manual;
                    form.Bounds = new Rectangle(new Point(SafeDataCaster.ToInt(key.GetValue("Left"), form.Left), SafeDataCaster.ToInt(key.GetValue("Top"), form.Top)), size);
                }
            }

            public static void Save(Form form)
            {
                // A maximized or minimized form keeps the bounds it will return to.
                Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
                using (RegistryKey key = OpenKey(form))
                {
                    // Values are stored as integers (DWORD), which ToInt reads back through
                    // Convert.
                    key.SetValue("Left", bounds.Left);
                    key.SetValue("Top", bounds.Top);
                    key.SetValue("Width", bounds.Width);
                    key.SetValue("Height", bounds.Height);
                    // Minimized is stored as Normal so a later start never comes back minimized;
                    // only Maximized is acted upon.
                    key.SetValue("WindowState", (int)(form.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : form.WindowState));
                }
            }

            /// <summary>
            /// Brings the main window back maximized when it was closed so (RestoreState), and onto a screen.
            /// </summary>
            public static void InitMainForm(Form form, bool RestoreState)
            {
                if (RestoreState)
                    using (RegistryKey key = OpenKey(form))
                        if (SafeDataCaster.ToInt(key.GetValue("WindowState"), 0) == (int)FormWindowState.Maximized)
                            form.WindowState = FormWindowState.Maximized;

                // Runs whether or not RestoreState is set.
                sytarexScreen.VerifyScreenBounds(form);
            }
        }
    }
}
