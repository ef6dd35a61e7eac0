/*
 * Tests the SYTAREX.UI controls and services: dock layout, menu boxes, tool buttons with
 * drop-downs, spin sliders and their units, popups, info tips, localization, string helpers and
 * the state machine's XML. Most tests build their own Form, show it when a control needs a handle,
 * and dispose it in a using block, reaching protected handlers through small subclasses or
 * reflection. Tests that change StaticLocalization.UnitSystem or the current culture put it back
 * in finally. UIProgramTests instead runs inside the shared program through ProgramFixture.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Popups;
using SYTAREX.UI.Services;
using SYTAREX.UI.StateMachine;
using Xunit;

namespace Tests.UI
{
	/// <summary>
	/// Not in the Program collection: these tests use their own controls and forms instead of the
	/// shared Controller.
	/// </summary>
	public class UITests
	{
		[Fact]
		public void ADockLaysOutToolButtonsThatShareALeftEdge()
		{
			using (Form form = new Form())
			{
				var dock = new SYTAREX.UI.Plastic.Dock();
				// Both buttons start at the same Left, so LayoutTools has to separate them itself.
				var first = new SYTAREX.UI.Plastic.ToolButton { Left = 10 };
				var second = new SYTAREX.UI.Plastic.ToolButton { Left = 10 };
				dock.Controls.Add(first);
				dock.Controls.Add(second);
				form.Controls.Add(dock);
				dock.LayoutTools();
				// Buttons on the same edge keep their order and are placed one after the other.
				Assert.Equal(first.Top, first.Left);
				// The second follows the first without overlapping it.
				Assert.True(second.Left >= first.Right);
			}
		}

		[Fact]
		public void AMenuBoxWithASeparatorOpensOnItsChoice()
		{
			using (Form form = new Form())
			{
				var box = new SYTAREX.UI.Plastic.MenuBox();
				form.Controls.Add(box);
				// The form is shown before items are added, so the box has a handle when the menu
				// opens.
				form.Show();
				box.MenuItems.Add("Metric");
				box.MenuItems.Add(new ToolStripSeparator());
				// Add(string) returns a ToolStripItem, cast here to the menu item it creates.
				var imperial = (ToolStripMenuItem)box.MenuItems.Add("Imperial");
				box.Text = "Imperial";
				box.ShowMenu();
				// ShowMenu checks the item whose text matches the box's Text, even with a
				// separator among the items.
				Assert.True(imperial.Checked);
				// Hides the open drop-down so it does not outlive the form.
				imperial.Owner.Hide();
			}
		}

		class PressedToolButton : SYTAREX.UI.Plastic.ToolButton
		{
			/// <summary>
			/// Presses the left button at (4, 4), inside the button, through the protected handler.
			/// </summary>
			public void Press() { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 4, 4, 0)); }
		}

		[Fact]
		public void AToolButtonWithADropDownControlOpensItAfterItsMenuIsCleared()
		{
			using (Form form = new Form())
			{
				var button = new PressedToolButton();
				form.Controls.Add(button);
				form.Show();
				var content = new PopupContentControl { Size = new Size(80, 30) };
				// In the designer's order: the control first, then no menu.
				button.DropDownControl = content;
				button.DropDownMenu = null;
				// The press must open the control: clearing the menu afterwards does not clear it.
				button.Press();
				Assert.True(content.Visible);
				// Closes the drop-down before the form is disposed.
				button.CloseDropDown();
			}
		}

		/// <summary>
		/// The default locale is en; de has only ID 12, nested in a Group, so 13 has to come from
		/// en.
		/// </summary>
		const string LocaleXML =
			"<Localization Default='en'>" +
			"<Locale ID='en'><String ID='12' Value='Save'/><String ID='13' Value='Open'/></Locale>" +
			"<Locale ID='de'><Group><String ID='12' Value='Speichern'/></Group></Locale>" +
			"</Localization>";

		[Fact]
		public void SpinSliderValueAndUnitsRoundTrip()
		{
			UnitsSystem before = StaticLocalization.UnitSystem;
			try
			{
				// In Imperial, a distance slider shows inches while Value holds millimetres.
				StaticLocalization.UnitSystem = UnitsSystem.Imperial;
				SpinSlider slider = new SpinSlider();
				slider.Max = 1000;
				slider.UnitMode = UnitModes.Distance;
				Assert.Equal("IN", slider.UnitLabel);
				slider.ScaleValue = 2;
				// 2 inches × 25.4 = 50.8 mm stored.
				Assert.Equal(50.8f, slider.Value, 3);
				Assert.Equal(2f, slider.ScaleValue, 3);

				// The stored millimetres stay; only the display unit follows the system.
				StaticLocalization.UnitSystem = UnitsSystem.Metric;
				// UnitMode is set again after changing the system so the label and scale follow
				// it.
				slider.UnitMode = UnitModes.Distance;
				Assert.Equal("mm", slider.UnitLabel);
				// In Metric, the scale value is the stored 50.8 mm itself.
				Assert.Equal(50.8f, slider.ScaleValue, 3);

				StaticLocalization.UnitSystem = UnitsSystem.Imperial;
				slider.UnitMode = UnitModes.Temperature;
				slider.Value = 20;
				// 20 °C is shown as 20 × 9 / 5 + 32 = 68 °F.
				Assert.Equal(68f, slider.ScaleValue, 3);
			}
			finally
			{
				StaticLocalization.UnitSystem = before;
			}
		}

		[Fact]
		public void SpinSliderWidensASymmetricRangeButStopsAtTheHardLimit()
		{
			SpinSlider slider = new SpinSlider();
			slider.Min = -10;
			slider.Max = 10;
			// A value beyond ±10 widens the range on both sides to ±25, keeping it symmetric.
			slider.Value = 25;
			Assert.Equal(-25f, slider.Min);
			Assert.Equal(25f, slider.Max);

			slider.HardMax = 30;
			slider.Value = 40;
			// HardMax caps the value at 30 even though it asked for 40.
			Assert.Equal(30f, slider.Value);

			slider.OverrideMax = false;
			slider.Value = -100;
			// With OverrideMax off the value is clamped to the current Min instead of widening the
			// range.
			Assert.Equal(slider.Min, slider.Value);
		}

		class TypedSpinSlider : SpinSlider
		{
			/// <summary>
			/// Releases the left button 32 pixels to the left of the unit label's area, measured
			/// from the right edge, at y 7.
			/// </summary>
			public void ReleaseOnSpinner() { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, Width - UnitWidth - 32, 7, 0)); }
		}

		[Fact]
		public void AValueTypedIntoASpinSliderUnderADecimalCommaCultureIsTakenAsTyped()
		{
			System.Globalization.CultureInfo before = System.Globalization.CultureInfo.CurrentCulture;
			try
			{
				// de-DE uses a comma as its decimal separator, so "2.5" read by the culture would
				// not give 2.5.
				System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
				using (Form form = new Form())
				{
					TypedSpinSlider slider = new TypedSpinSlider { Width = 300, UnitMode = UnitModes.Distance, Value = 12.5f };
					form.Controls.Add(slider);
					form.Show();
					slider.ReleaseOnSpinner();
					// Releasing on the spinner opens a TextBox as the slider's only child control.
					TextBox box = Assert.IsType<TextBox>(Assert.Single(slider.Controls));
					box.Text = "2.5";
					// Return in the box commits the typed text through the protected OnKeyDown.
					typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
					// The point is taken as a decimal point, giving 2.5 and not 25.
					Assert.Equal(2.5f, slider.Value);
				}
			}
			finally { System.Globalization.CultureInfo.CurrentCulture = before; }
		}

		[Fact]
		public void PopupShowsItsContentAndClosesFromIt()
		{
			using (Form form = new Form())
			{
				form.Show();
				PopupContentControl content = new PopupContentControl();
				content.Size = new Size(120, 40);
				Popup popup = new Popup(content);
				Assert.Same(content, popup.Content);
				// The popup takes its size from the content.
				Assert.Equal(new Size(120, 40), popup.Size);

				popup.ShowBelow(form);
				Assert.True(popup.Visible);
				Assert.Same(popup, content.Parent);
				Assert.True(content.Visible);

				// The content can close the popup that holds it.
				content.ClosePopup();
				Assert.False(popup.Visible);

				// Resizing the contents resizes the popup, here after it has been closed.
				popup.ResizeContents(new Size(200, 60));
				Assert.Equal(new Size(200, 60), popup.Size);
			}
		}

		class ClickedInfoTip : InfoTip
		{
			/// <summary>
			/// Presses the left button at (8, 8), inside the tip, to open its popup.
			/// </summary>
			public void Press() { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 8, 8, 0)); }
		}

		[Fact]
		public void AnInfoTipShowsACountWithoutUnitsAsItIs()
		{
			using (Form form = new Form())
			{
				ClickedInfoTip tip = new ClickedInfoTip();
				form.Controls.Add(tip);
				form.Show();
				// As a PA probe's panel fills it: its element count has no unit mode.
				tip.PopupOpening += s => { s.Clear(); s.AddItem("Total Elements", 64f, UnitModes.None, StaticLocalization.UnitSystem); };
				tip.Press();

				const System.Reflection.BindingFlags Private = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
				// The list and its first item are non-public, read by reflection.
				object list = typeof(InfoTip).GetField("_contentInfoTip", Private).GetValue(tip);
				object item = ((System.Collections.IList)typeof(InfoTipList).GetField("items", Private).GetValue(list))[0];
				((Popup)typeof(InfoTip).GetField("_popupInfoTip", Private).GetValue(tip)).Close();
				// A count with no unit is shown as "64", with no decimals and no unit label.
				Assert.Equal("64", item.GetType().GetProperty("ValueString").GetValue(item));
			}
		}

		[Fact]
		public void LocalizationReplacesCodedStrings()
		{
			// Read from its file, which is not held open after: the file can be written again.
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xmloc");
			System.IO.File.WriteAllText(file, LocaleXML);
			StaticLocalization.LoadLocale(file, "de");
			// Writing the file again succeeds only if LoadLocale has released it; an open handle
			// makes WriteAllText throw an IOException.
			System.IO.File.WriteAllText(file, LocaleXML);
			System.IO.File.Delete(file);
			// The "$12" code picks ID 12 from de; the text after the code is dropped.
			Assert.Equal("Speichern", StaticLocalization.GetLocalizedString("$12 Save file"));
			// Strings missing from the locale come from the default locale.
			Assert.Equal("Open", StaticLocalization.GetLocalizedString("$13"));
			// An unknown ID falls back to the text after the code; uncoded text is kept.
			Assert.Equal("Close window", StaticLocalization.GetLocalizedString("$99 Close window"));
			// Text without a "$" code comes back unchanged.
			Assert.Equal("Plain", StaticLocalization.GetLocalizedString("Plain"));

			using (Form form = new Form())
			{
				Label label = new Label { Text = "$12 Save" };
				ToolStrip strip = new ToolStrip();
				strip.Items.Add("$13 Open");
				form.Controls.Add(label);
				form.Controls.Add(strip);
				// Walks the form's controls and tool strip items, replacing coded texts.
				StaticLocalization.LocalizeControls(form);
				Assert.Equal("Speichern", label.Text);
				// ID 13 is missing from de, so the default locale's "Open" is used.
				Assert.Equal("Open", strip.Items[0].Text);
			}
		}

		[Fact]
		public void ParseKeySplitsAtTheFirstSeparator()
		{
			string key = null, value = null;
			// Splits at the first space only: the key is "Angle" and the rest, "GT 45", is the
			// value.
			ExtensionMethods.ParseKey("Angle GT 45", ref key, ref value, " ", true);
			Assert.Equal("Angle", key);
			Assert.Equal("GT 45", value);
			// With no separator the whole text becomes the key and the value is empty.
			ExtensionMethods.ParseKey("Angle", ref key, ref value, " ", true);
			Assert.Equal("Angle", key);
			Assert.Equal("", value);
			// With true the match ignores case, so "uuid" is found in "Beam_UUID"; with false it
			// is not.
			Assert.True(ExtensionMethods.Contains("Beam_UUID", "uuid", true));
			Assert.False(ExtensionMethods.Contains("Beam_UUID", "uuid", false));
		}

		[Fact]
		public void ContentAlignmentMapsToStringFormat()
		{
			// Alignment is horizontal and LineAlignment vertical, so BottomRight gives Far for
			// both; using disposes each StringFormat.
			using (StringFormat f = GraphicsExtenders.FormatFromContentAlignment(ContentAlignment.BottomRight))
			{
				Assert.Equal(StringAlignment.Far, f.Alignment);
				Assert.Equal(StringAlignment.Far, f.LineAlignment);
			}
			using (StringFormat f = GraphicsExtenders.FormatFromContentAlignment(ContentAlignment.MiddleLeft))
			{
				// MiddleLeft gives Near across and Center up and down.
				Assert.Equal(StringAlignment.Near, f.Alignment);
				Assert.Equal(StringAlignment.Center, f.LineAlignment);
			}
		}

		[Fact]
		public void StateMachineSurvivesAnXmlRoundTrip()
		{
			StateService service = new StateService();
			StateItem open = service.AddState("Open", "Being written");
			StateItem done = service.AddState("Done", "Approved");
			// Unnamed states are named "State", then "State 1".
			Assert.Equal("State", service.AddState().Name);
			Assert.Equal("State 1", service.AddState().Name);
			// The transition is built from an XML element with type 1 and pointed at the Done
			// state.
			open.Transitions.Add("Approve", new StateTransition(NewTransition("Approve", "Done", 1)) { To = done });

			StateService copy = new StateService();
			// The copy is rebuilt only from the first service's XML.
			copy.XML = service.XML;
			Assert.Equal(4, copy.States.Count);
			StateTransition approve = copy.States["Open"].Transitions["Approve"];
			// The transition's target is resolved to the copy's own Done state, not the
			// original's.
			Assert.Same(copy.States["Done"], approve.To);
			// The Type attribute written as 1 reads back as TransitionTypes.Promote.
			Assert.Equal(TransitionTypes.Promote, approve.TransitionType);
			Assert.Equal("Approved", copy.States["Done"].Description);
		}

		[Fact]
		public void AStateMachinesInitialStateSurvivesAnXmlRoundTrip()
		{
			StateService service = new StateService();
			service.AddState("Open", "Being written");
			// The initial state is the second state added, not the first.
			service.InitialState = service.AddState("Draft", "Not yet started");

			StateService copy = new StateService();
			copy.XML = service.XML;
			// The copy resolves its initial state to its own Draft object.
			Assert.Same(copy.States["Draft"], copy.InitialState);
		}

		[Fact]
		public void AWheelNotchStepsAnImperialTemperatureByOneShownIncrementAndLeavesAReadoutAlone()
		{
			UnitsSystem before = StaticLocalization.UnitSystem;
			var wheel = typeof(SpinSlider).GetMethod("OnMouseWheel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			try
			{
				StaticLocalization.UnitSystem = UnitsSystem.Imperial;
				SpinSlider slider = new SpinSlider { UnitMode = UnitModes.Temperature, Value = 20 };
				// A delta of 120 is one wheel notch.
				wheel.Invoke(slider, new object[] { new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120) });
				// One notch adds 0.1 in the shown unit: 68 °F becomes 68.1, where 0.1 °C would
				// give 68.18.
				Assert.Equal(68.1f, slider.ScaleValue, 3);

				SpinSlider readout = new SpinSlider { DisplayMode = SpinSlider.SpinSliderDisplayModes.Readout, Value = 20 };
				wheel.Invoke(readout, new object[] { new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120) });
				// A readout ignores the wheel and keeps its value.
				Assert.Equal(20f, readout.Value);
			}
			finally
			{
				StaticLocalization.UnitSystem = before;
			}
		}

		static System.Xml.XmlElement NewTransition(string verb, string to, int type)
		{
			// Builds a detached Transition element with verb, target state and numeric type; its
			// owner document is not kept.
			System.Xml.XmlElement node = new System.Xml.XmlDocument().CreateElement("Transition");
			node.SetAttribute("Verb", verb);
			node.SetAttribute("ToState", to);
			node.SetAttribute("Type", type.ToString());
			return node;
		}
	}

	/// <summary>
	/// Runs inside the shared program through ProgramFixture, so it is in the Program collection.
	/// </summary>
	[Collection("Program")]
	public class UIProgramTests
	{
		[Fact]
		public void AToolbarButtonsTooltipShowsItsTextWithoutItsCode()
		{
			ProgramFixture.OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				// Clicking the button opens the defect table, and the click in finally closes it
				// again.
				ProgramFixture.Field<ToolStripButton>(view, "cmdShowDefectTable").PerformClick();
				// The tooltip has to show "Import..." with its localisation code removed.
				try { Assert.Equal("Import...", ProgramFixture.Field<ToolStripButton>(ZennoRia.Controller.DefectEditor, "cmdOpenPiece").ToolTipText); }
				finally { ProgramFixture.Field<ToolStripButton>(view, "cmdShowDefectTable").PerformClick(); }
			});
		}
	}
}
