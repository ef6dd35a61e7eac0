using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

namespace SYTAREX.UI.Services
{
    /// <summary>
    /// The Main Localization static class providing localize methods
    /// </summary>
    public static class StaticLocalization
    {
        /// <summary>
        /// An embedded private localization object
        /// </summary>
        private static sytarexLocalization _srvLocalize = new sytarexLocalization();

        /// <summary>
        /// The UnitSystem value used for localizing units. sytarexLAYOUT uses this to change the default unit to metric or english.
        /// </summary>
        public static UnitsSystem UnitSystem = UnitsSystem.Metric;

        /// <summary>
        /// The available locales in the localization folder
        /// </summary>
        /// <returns></returns>
        public static string[] AvailableLocales()
        {
            return _srvLocalize.AvailableLocales();
        }
        /// <summary>
        /// Load a localization from a specified locale (xml) file.
        /// </summary>
        /// <param name="LocaleFile"></param>
        /// <param name="LocaleID"></param>
        /// <remarks></remarks>
        public static void LoadLocale(string LocaleFile, string LocaleID)
        {
            _srvLocalize.LoadLocale(LocaleFile, LocaleID);
        }
        /// <summary>
        /// Loads a Locale from a specified XML-formatted string.
        /// </summary>
        /// <param name="LocaleXML"></param>
        /// <param name="LocaleID"></param>
        /// <remarks></remarks>
        public static void LoadLocaleXML(string LocaleXML, string LocaleID)
        {
            _srvLocalize.LoadLocaleXML(LocaleXML, LocaleID);
        }
        /// <summary>
        /// Localizes all controls in a form, including tooltips where specified.
        /// </summary>
        /// <param name="Form"></param>
        /// <param name="ToolTipProvider"></param>
        /// <remarks></remarks>
        public static void LocalizeControls(Form Form, object ToolTipProvider = null)
        {
            // In the designer the form is left untranslated, so localized text is never saved into
            // the designer files.
            if (IsInDesignMode())
                return;
            _srvLocalize.LocalizeControls(Form, ToolTipProvider);
        }

        /// <summary>
        /// Determines whether the current forms executable is within VisualStudio (meaning its in design time in VS)
        /// </summary>
        /// <returns></returns>
        /// <remarks>This is a temporary fix because Visual Studio 2015 has a bug where it executes all parent constructors upon loading a form from above (parent) constructors</remarks>
        public static bool IsInDesignMode()
        {
            // The path check treats the code as running in the designer when the executing
            // assembly was loaded from a path containing "VisualStudio". DesignMode is not used
            // because it can be false for parent forms built by the designer.
            return System.Reflection.Assembly.GetExecutingAssembly().Location.Contains("VisualStudio");
        }

        /// <summary>
        /// Localizes all controls in a container, including UserControls and their properties.
        /// </summary>
        /// <param name="Parent"></param>
        /// <param name="ToolTipProvider"></param>
        /// <remarks></remarks>
        public static void LocalizeControls(Control Parent, object ToolTipProvider = null)
        {
            // A null container is ignored here; the Form overload has no such check.
            if (Parent == null) return;
            if (StaticLocalization.IsInDesignMode()) return;
            _srvLocalize.LocalizeControls(Parent, ToolTipProvider);
        }
        /// <summary>
        /// Localizes a collection of components.
        /// </summary>
        /// <param name="Parent"></param>
        /// <remarks></remarks>
        public static void LocalizeComponents(IContainer Parent)
        {
            // There is no design-mode check here, unlike the LocalizeControls overloads.
            _srvLocalize.LocalizeComponents(Parent);
        }
        /// <summary>
        /// Gets a localized string from the localization file.
        /// </summary>
        /// <param name="Source"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string GetLocalizedString(string Source)
        {
            return _srvLocalize.GetLocalizedString(Source);
        }

        /// <summary>
        /// A class that can always get InDesignMode for a form, even if it's the parent form (necessary due to the loading bug in VS 2015)
        /// </summary>
        /// <remarks></remarks>
        public class FormDesignMode : Form
        {
            /// <summary>
            /// This exposes the protected DesignMode so code outside the form can read it.
            /// </summary>
            public bool InDesignMode
            {
                get { return this.DesignMode; }
            }
        }
        /// <summary>
        /// A class that can always get InDesignMode for a control, even if it's the parent control (necessary due to the loading bug in VS 2015)
        /// </summary>
        /// <remarks></remarks>
        public class ControlDesignMode : Control
        {
            public bool InDesignMode
            {
                get { return this.DesignMode; }
            }
        }
    }
}
