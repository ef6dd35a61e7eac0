/*
 * Loads localized strings from an XML document and applies them to WinForms controls, tool strips,
 * context menus, grid columns, gallery items and tooltips. LoadLocaleXML first fills a string
 * table from the locale named by the root's Default attribute and then overlays the requested
 * locale, so any ID missing from that locale keeps its default text. LocalizeControls and
 * LocalizeComponents walk control trees and component containers and pass each visible text
 * through GetLocalizedString, which rewrites only texts of the form "$ID fallback". Before any
 * load, every lookup returns "", so such texts fall back to their inline text. Failures during the
 * walks are swallowed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using SYTAREX.Services;

namespace SYTAREX.UI.Services
{
	public class sytarexLocalization
	{
		/// <summary>
		/// Maps string ID to value. A later locale, or a later String element, overwrites an
		/// earlier entry.
		/// </summary>
		private Dictionary<string , string> astrStrings = new Dictionary<string , string>();
		/// <summary>
		/// Kept after loading so AvailableLocales can list the Locale IDs. It therefore needs a
		/// prior load.
		/// </summary>
		private XmlDocument doc = new XmlDocument();
		/// <summary>
		/// Font family name taken from the requested locale's Default attribute. While it is empty,
		/// LocalizeControl leaves control fonts alone.
		/// </summary>
		private string mstrFont = "";

		public sytarexLocalization()
		{
		}
		public sytarexLocalization(string LocaleFile, string LocaleID)
		{
			LoadLocale(LocaleFile, LocaleID);
		}
		public void LoadLocale(string LocaleFile, string LocaleID)
		{
			// Read whole and closed, so the file is not held open (under Mono that blocks writing it).
			var txtXML = System.IO.File.ReadAllText(LocaleFile);
			LoadLocaleXML(txtXML, LocaleID);
		}
		public void LoadLocaleXML(string LocaleXML, string LocaleID)
		{
			doc.LoadXml(LocaleXML);
			// On the root, Default names the fallback locale. The "//Locale" queries search the
			// whole document.
			var el = doc.FirstChild as XmlElement;
			string strDefault = el.GetAttribute("Default");
			//
			//	Load Default
			//
			LoadLocaleNode((el.SelectSingleNode("//Locale[@ID='" + strDefault + "']")));
			//
			//	Load Indicated Locale
			//
			var elLocale = el.SelectSingleNode("//Locale[@ID='" + LocaleID + "']") as XmlElement;
			// For an unknown LocaleID only the default strings stay loaded and the font name is
			// not changed.
			if(elLocale == null)
			{
				return;
			}
			mstrFont = elLocale.GetAttribute("Default");
			LoadLocaleNode(elLocale);
		}
		/// <summary>
		/// Recurses into every child, so String elements are found at any depth below the locale
		/// node.
		/// </summary>
		private void LoadLocaleNode(XmlNode Parent)
		{
			foreach (XmlNode child in Parent.ChildNodes)
			{
				if (child.Name == "String")
				{
					string strID = child.Attributes.GetNamedItem("ID").Value;
					if (astrStrings.ContainsKey(strID))
						astrStrings[strID] = child.Attributes.GetNamedItem("Value").Value;
					else
						astrStrings.Add(strID, child.Attributes.GetNamedItem("Value").Value);
				}
				LoadLocaleNode(child);
			}
		}
		public string[] AvailableLocales()
		{
			var strLocales = new List<string>();
			var el = doc.FirstChild as XmlElement;
			XmlNodeList lst = el.SelectNodes("//Locale");
			foreach (XmlNode child in lst)
			{
				strLocales.Add(child.Attributes.GetNamedItem("ID").Value);
			}
			return strLocales.ToArray();
		}
		/// <summary>
		/// A value is returned trimmed, and an unknown ID gives "".
		/// </summary>
		public string GetString(string ID)
		{
			if (astrStrings.ContainsKey(ID))
				return astrStrings[ID].Trim();

			return "";
		}
		public void LocalizeControls(Form form,object ToolTipProvider = null)
		{
			if(form==null)
				return;
			if (StaticLocalization.IsInDesignMode())
				return;
			// Layout is suspended for the whole tree, so changed texts and fonts cause a single
			// layout pass.
			form.SuspendLayout();
			LocalizeControls((Control)form, ToolTipProvider);
			form.ResumeLayout();
		}
		public void LocalizeControls(Control Parent, object ToolTipProvider = null)
		{
			if(Parent==null)
				return;
			if (StaticLocalization.IsInDesignMode())
				return;
			// Each recursion level has its own catch, so a failure inside one child's subtree does
			// not stop its siblings.
			try
			{
				//
				//	Localize This Control
				//
				LocalizeControl(Parent, ToolTipProvider);

				//
				//	Special Controls
				//
				if (Parent is SYTAREX.UI.Plastic.Gallery.GalleryDropDown)
					LocalizeGalleryDropDown(Parent as SYTAREX.UI.Plastic.Gallery.GalleryDropDown, ToolTipProvider );

				if (Parent is System.Windows.Forms.ToolStrip)
					LocalizeToolStrip(Parent as  System.Windows.Forms.ToolStrip, ToolTipProvider );

				if(Parent is System.Windows.Forms.ContextMenuStrip)
					LocalizeContextMenuStrip(Parent as  System.Windows.Forms.ContextMenuStrip, ToolTipProvider );

				if (Parent is System.Windows.Forms.DataGridView)
					LocalizeDataGridView(Parent as System.Windows.Forms.DataGridView, ToolTipProvider);

				//
				//	Loop Children
				//
				foreach (Control child in Parent.Controls)
				{
					// An ILocalize child is skipped entirely: neither its texts nor its children
					// are touched by this walk.
					if (child is ILocalize)
						continue;
					LocalizeControls(child, ToolTipProvider);
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Localizes a designer component container. Controls are walked without a tooltip
		/// provider, ILocalize components localize themselves, and a component that is both gets
		/// both treatments.
		/// </summary>
		public void LocalizeComponents(System.ComponentModel.IContainer Parent)
		{
			if (Parent == null)
				return;
			if (StaticLocalization.IsInDesignMode())
				return;
			try
			{
				//
				//	Loop Children
				//
				foreach (object obj in Parent.Components)
				{
					if (obj is Control)
						LocalizeControls(obj as Control);
					if(obj is ILocalize)
						(obj as ILocalize).Localize(this);
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Example: "$Save Save file" gives ID "Save"; if that ID is unknown, "Save file" is
		/// returned. "$Save" alone has no space, so IndexOf is -1 and Substring(0) returns the
		/// source unchanged.
		/// </summary>
		public string GetLocalizedString(string Source)
		{
			if (string.IsNullOrWhiteSpace(Source))
				return Source;

			string strID;
			string strLocalized = Source;
			if (Source.StartsWith("$"))
			{
				if (Source.Contains(" ") == false)
				{
					strID = Source.Substring(1);
				}
				else
				{

					// Substring(1, index) stops just after the space, which Trim then removes. For
					// "$Save Save file" the index is 5 and "Save " becomes "Save".
					strID = Source.Substring(1, Source.IndexOf(" ")).Trim();
				}
				strLocalized = GetString(strID);
				if (strLocalized.Length == 0)
					return Source.Substring(Source.IndexOf(" ") + 1).Trim();
			}
			return strLocalized.TrimCRLF();
		}
		/// <summary>
		/// A ToolStripDropDownButton is also a ToolStripDropDownItem, so both branches run and its
		/// items pass through GetLocalizedString twice. Unless a translation itself starts with
		/// "$", the second pass leaves it unchanged.
		/// </summary>
		private void LocalizeToolStrip(ToolStrip strip, object ToolTipProvider)
		{
			foreach (ToolStripItem subMenu in strip.Items)
			{
				subMenu.Text = GetLocalizedString(subMenu.Text);
				subMenu.ToolTipText = GetLocalizedString(subMenu.ToolTipText);
				if (subMenu is ToolStripDropDownButton)
					LocalizeToolStripDropDownButton(subMenu as ToolStripDropDownButton, ToolTipProvider);
				if (subMenu is ToolStripDropDownItem)
					LocalizeToolStripDropDownItem(subMenu as ToolStripDropDownItem, ToolTipProvider);
			}
		}
		private void LocalizeContextMenuStrip(ContextMenuStrip menu, object ToolTipProvider)
		{
			foreach (ToolStripItem subMenu in menu.Items)
			{
				subMenu.Text = GetLocalizedString(subMenu.Text);
				subMenu.ToolTipText = GetLocalizedString(subMenu.ToolTipText);
				if (subMenu is ToolStripMenuItem)
					LocalizeToolStripDropDownItem(subMenu as ToolStripMenuItem, ToolTipProvider);
			}
		}
		private void LocalizeToolStripDropDownItem(ToolStripDropDownItem menu, object ToolTipProvider)
		{
			foreach (ToolStripItem subMenu in menu.DropDownItems)
			{
				subMenu.Text = GetLocalizedString(subMenu.Text);
				subMenu.ToolTipText = GetLocalizedString(subMenu.ToolTipText);
				if (subMenu is ToolStripMenuItem)
					LocalizeToolStripDropDownItem(subMenu as ToolStripMenuItem, ToolTipProvider);
			}
		}
		/// <summary>
		/// The drop-down is passed as a Control, so LocalizeControls reaches its items through the
		/// ToolStrip branch. The tooltip provider is dropped here.
		/// </summary>
		private void LocalizeToolStripDropDownButton(ToolStripDropDownButton button, object ToolTipProvider)
		{
			LocalizeControls(button.DropDown, null);
		}
		private void LocalizeGalleryDropDown(SYTAREX.UI.Plastic.Gallery.GalleryDropDown gallery,object ToolTipProvider)
		{
			foreach (SYTAREX.UI.Plastic.Gallery.GalleryItem item in gallery.Items)
			{
				item.Caption = GetLocalizedString(item.Caption);
				item.Desciption = GetLocalizedString(item.Desciption);
			}
		}
		private void LocalizeDataGridView(System.Windows.Forms.DataGridView dgv, object ToolTipProvider)
		{
			foreach (DataGridViewColumn col in dgv.Columns)
			{
				col.HeaderText = GetLocalizedString(col.HeaderText);
				col.ToolTipText = GetLocalizedString(col.ToolTipText);
			}
		}
		private void LocalizeControl(Control theControl,object ToolTipProvider)
		{
			if (mstrFont.Length > 0)
			{
				try
				{
					// Keeps the control's current font size. A font that cannot be created is
					// ignored.
					theControl.Font = new System.Drawing.Font(mstrFont, theControl.Font.Size);
				}catch{}
			}
			try
			{
				if (theControl.Text != null)
					if (theControl.Text.Length > 0)
						theControl.Text = GetLocalizedString(theControl.Text);
			}catch{}
			// Under Mono a ContextMenuStrip built with a container is not added to it, so a
			// control's own menu is localized with the control.
			if (theControl.ContextMenuStrip != null)
				LocalizeContextMenuStrip(theControl.ContextMenuStrip, ToolTipProvider);
			System.Reflection.PropertyInfo prop;

			// Tooltips are read back and set again through whichever of the two provider types was
			// passed; any other provider object is ignored.
			if(ToolTipProvider is System.Windows.Forms.ToolTip)
			{
				var ttip = (ToolTip)ToolTipProvider;
				try
				{
					ttip.SetToolTip(theControl, GetLocalizedString(ttip.GetToolTip(theControl)));
				}catch{}
			}
			if (ToolTipProvider is SYTAREX.UI.Popups.SuperTooltip)
			{
				var ttip = (SYTAREX.UI.Popups.SuperTooltip)ToolTipProvider;
				try
				{
					ttip.SetToolTip(theControl, GetLocalizedString(ttip.GetToolTip(theControl)));
				}
				catch { }
			}
			try
			{
				// Controls that expose a Caption or Description property are handled through
				// reflection. A null value is read as "" and written back as "".
				prop = GetProperty(theControl, "Caption");
				if (prop != null)
				{
					SetPropertyValue(prop, theControl, "Caption", GetLocalizedString(GetPropertyValue(prop, theControl, "Caption")));
				}
			}catch{}
			try
			{
				prop = GetProperty(theControl, "Description");
				if (prop != null)
				{
					SetPropertyValue(prop, theControl, "Description", GetLocalizedString(GetPropertyValue(prop, theControl, "Description")));
				}
			}
			catch { }
			// The control's own hook runs after the generic pass, so it can override what was set
			// above.
			if (theControl is ILocalize)
			{
				(theControl as ILocalize).Localize(this);
			}
		}
		/// <summary>
		/// Returns null when the type has no such property, and also when the lookup throws.
		/// </summary>
		private System.Reflection.PropertyInfo GetProperty(object theObject,string PropertyName)
		{
			var theType = theObject.GetType();
			System.Reflection.PropertyInfo prop = null;
			try			{
				prop = theType.GetProperty(PropertyName);
			}catch							{		}
			return prop;
		}
		private string GetPropertyValue(System.Reflection.PropertyInfo theProperty, object theObject,string PropertyName)
		{
			string strReturn = "";
			try
			{
				strReturn = theProperty.GetValue(theObject, null).ToString();
			}catch{}
			return strReturn;
		}
		/// <summary>
		/// Throws when the property is not a writable string; every caller wraps this call in a
		/// catch.
		/// </summary>
		private void SetPropertyValue(System.Reflection.PropertyInfo  theProperty,object theObject, string PropertyName, string Value)
		{
			theProperty.SetValue(theObject, Value, null);
		}
	}
}
