/*
 * Holds the program's options as properties marked with a private Option attribute, which both
 * lists what is persisted and filters what the property grid shows. The constructor loads each
 * option from the application settings under "Option" plus the property name, converting the
 * stored invariant string to the property's type; absent keys keep the initializer default. Each
 * time the dialog becomes visible it snapshots the option values and shows itself in the grid. On
 * hide, OK saves every option, and any other result restores the snapshot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MiraRa;
using SYTAREX.Services;
using ZennoRia.Modules.Visualizations;

namespace ZennoRia
{
	/// <summary>
	/// The program's options, kept in the settings store and edited in a property grid.
	/// </summary>
	public class frmOptions : EditForm
	{
		/// <summary>
		/// A marker only. Only properties carrying it are loaded, saved and shown.
		/// </summary>
		[AttributeUsage(AttributeTargets.Property)]
		class OptionAttribute : Attribute { }

		readonly PropertyGrid grid = new PropertyGrid();
		/// <summary>
		/// Holds the values captured when the dialog was shown. It is null otherwise, so a hide
		/// without a prior show changes nothing.
		/// </summary>
		Dictionary<PropertyInfo, object> _shown;

		[Option, Category("Colors")] public Color DimensionLineColor { get; set; } = Color.DimGray;
		[Option, Category("Colors")] public Color DimensionTextColor { get; set; } = Color.Black;
		[Option, Category("Colors")] public Color LabelTextColor { get; set; } = Color.Black;
		[Option, Category("Colors")] public Color BeamSpreadColor { get; set; } = Color.Orange;
		[Option, Category("Colors")] public Color GateColor { get; set; } = Color.Green;
		[Option, Category("Colors")] public Color FocalPointColor { get; set; } = Color.Red;
		[Option, Category("Colors")] public Color NearFieldColor { get; set; } = Color.Purple;
		// One colour per leg of a beam drawn in the colour-list style.
		[Option, Category("Colors")] public Color[] LegColors { get; set; } = { Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Magenta };

		[Option, Category("Units")] public bool UnitMM { get; set; } = true;
		[Option, Category("Units")] public bool UnitInch { get; set; } = false;
		[Option, Category("Units")] public ScaleUnits DrawingUnits { get; set; } = ScaleUnits.Metric;
		[Option, Category("Units")] public string DimensionFormat { get; set; } = RenderPreferences.DimensionFormat;

		[Option, Category("Drawing")] public MouseZoomModes MouseZoomMode { get; set; } = MouseZoomModes.CenterMouse;
		[Option, Category("Drawing")] public bool RetainTool { get; set; } = false;
		[Option, Category("Drawing")] public RenderQuality RenderQuality { get; set; } = RenderQuality.Medium;
		[Option, Category("Drawing")] public StandardPalettes Palette { get; set; } = StandardPalettes.Rainbow;

		[Option, Category("General")] public bool AutoUpdateCheck { get; set; } = true;
		[Option, Category("General")] public bool PromptDeleteProbe { get; set; } = true;
		[Option, Category("General")] public bool AutoOpenNewBeamsetParameterForms { get; set; } = false;

		public frmOptions() : base("Options", 460, 560)
		{
			// Limits the grid to properties carrying OptionAttribute, which hides the form's own
			// inherited properties.
			grid.BrowsableAttributes = new AttributeCollection(new OptionAttribute());
			Table.ColumnCount = 1;
			Table.Controls.Add(grid);
			grid.Dock = DockStyle.Fill;
			foreach (var p in Options())
			{
				// A null default means a key that was never saved leaves the initializer value in
				// place.
				string stored = sytarexRegistry.AppSetting.Load("Option" + p.Name, null);
				if (stored != null) p.SetValue(this, ConvertFrom(p.PropertyType, stored));
			}
		}

		static IEnumerable<PropertyInfo> Options()
		{
			// Collects the public properties of this class that carry OptionAttribute.
			return typeof(frmOptions).GetProperties().Where(p => p.IsDefined(typeof(OptionAttribute), false));
		}

		static object ConvertFrom(Type type, string value)
		{
			// Colour arrays are stored as semicolon-separated single colours, each converted with
			// Color's converter; for example "Red;Blue" gives a two-element array.
			if (type == typeof(Color[])) return value.Split(';').Select(s => (Color)ConvertFrom(typeof(Color), s)).ToArray();
			return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value);
		}

		static string ConvertTo(object value)
		{
			if (value is Color[] colors) return string.Join(";", colors.Select(c => ConvertTo(c)));
			// Other values use the type's TypeConverter with the invariant culture, so the stored
			// text does not depend on the user's locale.
			return TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
		}

		/// <summary>
		/// OK stores the options; Cancel puts back the values the dialog opened with.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible)
			{
				// Snapshots every option before the grid can change it.
				_shown = Options().ToDictionary(p => p, p => p.GetValue(this));
				grid.SelectedObject = this;
			}
			else if (_shown != null)
			{
				foreach (var p in _shown.Keys)
				{
					// Only OK saves the options; Cancel or any other close restores the snapshot
					// values.
					if (DialogResult == DialogResult.OK) sytarexRegistry.AppSetting.Save("Option" + p.Name, ConvertTo(p.GetValue(this)));
					else p.SetValue(this, _shown[p]);
				}
				// Clears the snapshot so the next show takes a fresh one.
				_shown = null;
			}
		}

		public ValueScaleUnit PreferedUnits()
		{
			// Gives millimetres when UnitMM is set, otherwise inches.
			return UnitMM ? ValueScaleUnit.mm : ValueScaleUnit.IN;
		}

		public ScaleUnits DrawingScaleUnits()
		{
			return DrawingUnits;
		}

		public Color[] GetColorArray()
		{
			return LegColors;
		}

		public ESPalette RenderPalette
		{
			// Each read builds a new palette object from the selected standard palette.
			get { return new ESPalette(Palette); }
		}
	}
}
