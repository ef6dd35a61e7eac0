/*
 * Tests the SYTAREX service helpers: registry-backed app and form settings, XML attribute helpers,
 * value conversion, the recent-file menu, version comparison, and reflection-based reads and
 * writes. Each registry test writes under a fresh GUID-based or test-only name and removes it in a
 * finally block through DeleteSetting, so runs never see each other's values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using SYTAREX.Services;
using Xunit;

namespace Tests.Services
{
	public class ServicesTests
	{
		/// <summary>
		/// Target for Munger, with two properties of different types and one public field whose
		/// initial "n" shows up in GetObjectData.
		/// </summary>
		class Holder
		{
			public double Gain { get; set; }
			public DockStyle Dock { get; set; }
			public string Note = "n";
		}

		/// <summary>
		/// Opens the per-user key where the tests expect settings to live and appends subKey. A
		/// null name deletes the whole tree under that key, and any other name deletes just that
		/// value. Passing false lets a value that is already gone pass without error, and a missing
		/// key is skipped.
		/// </summary>
		static void DeleteSetting(string subKey, string name)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey((@"Software\DorvaVio\" + Application.ProductName).TrimEnd('\\') + subKey, true))
				if (key != null) { if (name == null) key.DeleteSubKeyTree(""); else key.DeleteValue(name, false); }
		}

		[Fact]
		public void AppSettingsSurviveSaveAndLoadAndFallBackWhenAbsent()
		{
			string name = "Test" + Guid.NewGuid().ToString("N");
			try
			{
				// Before anything is saved, every load returns the default it was given.
				Assert.False(sytarexRegistry.AppSetting.SettingExists(name));
				Assert.Equal("dflt", sytarexRegistry.AppSetting.Load(name, "dflt"));
				Assert.True(sytarexRegistry.AppSetting.LoadBool(name, true));
				sytarexRegistry.AppSetting.SaveInt(name, 42);
				Assert.True(sytarexRegistry.AppSetting.SettingExists(name));
				Assert.Equal(42, sytarexRegistry.AppSetting.LoadInt(name, 0));
				// Saving a bool under the same name replaces the earlier int.
				sytarexRegistry.AppSetting.SaveBool(name, false);
				Assert.False(sytarexRegistry.AppSetting.LoadBool(name, true));
			}
			finally { DeleteSetting("", name); }
		}

		/// <summary>
		/// A form type of its own, so its bounds are stored under Forms\PlacementTestForm, the key
		/// the finally block removes.
		/// </summary>
		class PlacementTestForm : Form { }

		[Fact]
		public void FormBoundsSurviveSaveAndLoad()
		{
			try
			{
				using (Form form = new PlacementTestForm { Bounds = new Rectangle(40, 50, 300, 200) })
					sytarexRegistry.FormSetting.Save(form);
				// A new form starts with default bounds, so the assert only passes if Load
				// restores the saved rectangle.
				using (Form form = new PlacementTestForm())
				{
					sytarexRegistry.FormSetting.Load(form);
					Assert.Equal(new Rectangle(40, 50, 300, 200), form.Bounds);
				}
			}
			finally { DeleteSetting(@"\Forms\PlacementTestForm", null); }
		}

		[Fact]
		public void XmlAttributesRoundTripAndDefaultsApplyWhenAbsent()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.AddElement("Root");
			XmlElement node = root.AddElement("Group").AddElement("Item");
			node.AddAttribute("F", 0.1f);
			node.AddAttribute("D", Math.PI);
			node.AddAttribute("I", -7);
			node.AddAttribute("B", true);
			node.AddAttribute("C", Color.FromArgb(10, 20, 30, 40));
			node.AddAttribute("S", "text");
			// Added last but expected at index 0 after the reload.
			node.AddFirstAttribute("Type", "first");

			XmlDocument read = new XmlDocument();
			// Reparsing from text checks that the values survive serialisation, not only the
			// in-memory nodes.
			read.LoadXml(doc.OuterXml);
			XmlElement item = read.FindNode("Item");
			// With false, the nested Item is not found, while the default call above finds it.
			Assert.Null(read.FindNode("Item", false));
			Assert.Equal("Type", item.Attributes[0].Name);
			Assert.Equal(0.1f, item.GetAttributeFloat("F"));
			Assert.Equal(Math.PI, item.GetAttributeDouble("D"));
			Assert.Equal(-7, item.GetAttributeInt("I"));
			Assert.True(item.GetAttributeBool("B"));
			Assert.Equal(Color.FromArgb(10, 20, 30, 40), item.GetAttributeColor("C"));
			Assert.Equal("text", item.GetAttributeString("S"));
			Assert.Equal(2.5f, item.GetAttributeFloat("Missing", 2.5f));
			// "S" exists but holds "text", so an unparsable value also falls back to the default
			// 3.
			Assert.Equal(3, item.GetAttributeInt("S", 3));
			Assert.True(item.GetAttributeBool("Missing", true));
			// Compared by ToArgb because Color equality also compares the name, and Color.Black is
			// a named color.
			Assert.Equal(Color.Black.ToArgb(), item.GetAttributeColor("Missing").ToArgb());
			Assert.Equal("dflt", sytarexXML.GetAttribute(item, "Missing", "dflt"));
			Assert.False(item.AttributeExists("Missing"));
		}

		[Fact]
		public void ConversionsFallBackToTheDefaultOnBadInput()
		{
			Assert.Equal(5.0, SafeDataCaster.ToDouble("abc", 5));
			Assert.Equal(-1, SafeDataCaster.ToInt(DBNull.Value, -1));
			// 0.9 becomes 0, so the conversion truncates rather than rounds.
			Assert.Equal(0, 0.9f.ToInt());
			Assert.True("1".ToBool());
			Assert.False("no".ToBool(false));
			Assert.Equal("x", SafeDataCaster.ToString(null, "x"));
			// The integer is read as yyyymmdd, so 20140309 is 9 March 2014.
			Assert.Equal(new DateTime(2014, 3, 9), SafeDataCaster.DateFromValue(20140309));
			Assert.Equal(new DateTime(2014, 3, 9), ((object)20140309).ToDateTime());
			Assert.Equal(default(DateTime), "not a date".ToDateTime());
			// Runs of spaces and leading or trailing spaces give no empty tokens, and commas stay
			// inside tokens.
			Assert.Equal(new[] { "1,2", "3,4" }, "  1,2   3,4 ".ParseOnSpace());
		}

		[Fact]
		public void RecentFilesKeepNewestFirstAndTheLimit()
		{
			string name = "TestRecent" + Guid.NewGuid().ToString("N");
			try
			{
				ToolStripMenuItem menu = new ToolStripMenuItem();
				sytarexRecentFileList list = new sytarexRecentFileList(menu, name);
				Assert.False(menu.Enabled);
				// With a limit of 10, file1 and file2 are dropped. Re-adding file5 moves it to the
				// front, giving file5, file12 … file6, file4, file3.
				for (int i = 1; i <= 12; i++) list.Add("file" + i);
				list.Add("file5");

				ToolStripMenuItem reloaded = new ToolStripMenuItem();
				string opened = null;
				// A second list under the same name rebuilds its menu from the saved entries.
				new sytarexRecentFileList(reloaded, name).OpenRecentFile += f => opened = f;
				Assert.Equal(10, reloaded.DropDownItems.Count);
				Assert.Equal("file5", reloaded.DropDownItems[0].Text);
				Assert.Equal("file12", reloaded.DropDownItems[1].Text);
				Assert.Equal("file3", reloaded.DropDownItems[9].Text);
				reloaded.DropDownItems[1].PerformClick();
				Assert.Equal("file12", opened);
			}
			finally { DeleteSetting("", name); }
		}

		[Fact]
		public void VersionsCompareOnlyUpToTheLevel()
		{
			// Parts compare as numbers, so 10 beats 9, and the third part is ignored at Minor
			// level.
			Assert.True("2.10".VersionNumber(UpdateCompareLevel.Minor) > "2.9.99".VersionNumber(UpdateCompareLevel.Minor));
			Assert.Equal("1.2.3".VersionNumber(UpdateCompareLevel.Minor), "1.2.7".VersionNumber(UpdateCompareLevel.Minor));
			Assert.True("1.2.3.5".VersionNumber(UpdateCompareLevel.Revision) > "1.2.3.4".VersionNumber(UpdateCompareLevel.Revision));
			// Splits at the first separator only, so the rest keeps its own spaces.
			Utility.ParseKey("line 0,0 5,5", " ", out string key, out string rest);
			Assert.Equal("line", key);
			Assert.Equal("0,0 5,5", rest);
		}

		[Fact]
		public void MungerConvertsOnWriteAndListsFieldsAndProperties()
		{
			Holder holder = new Holder();
			// String values are converted to the member's type: a double here, and an enum by name
			// next.
			Munger.SetValue(holder, "Gain", "12.5");
			Munger.SetValue(holder, "Dock", "Fill");
			Assert.Equal(12.5, Munger.GetValue(holder, "Gain"));
			Assert.Equal(DockStyle.Fill, holder.Dock);
			// Unlike SafeDataCaster, a bad string throws instead of falling back.
			Assert.Throws<FormatException>(() => Munger.SetValue(holder, "Gain", "abc"));
			Dictionary<string, string> data = Munger.GetObjectData(holder, true, true);
			Assert.Equal("n", data["Note"]);
			Assert.Equal("Fill", data["Dock"]);
		}
	}
}
