/*
 * An extender component that adds a FieldName property to every Control and copies values between
 * those controls and the matching fields of one data object. SetFieldName records or removes each
 * control's field mapping. Select stores the object and pushes every mapped field into its
 * control, while Update and CopyControlsToObject read the controls back into that same object
 * through Munger. Select must run first, because both copy directions do nothing while no object
 * is selected. Errors are swallowed for each control on its own, so one failing field does not
 * stop the rest.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.Services;
using SYTAREX.UI.Graphite;

namespace SYTAREX.UI.Services
{
	[ProvideProperty("FieldName", typeof(Control))]
	[ToolboxBitmap(@"P:\SYTAREX\Library\UI\Services\sytarexObjectBinder.toolbox.png")]
	public class ObjectBinder : Component, IExtenderProvider
	{
		public ObjectBinder()
		{
			_controls = new Dictionary<Control, ObjectFieldInfo>();
			InitializeComponent();
		}

		public ObjectBinder(IContainer container)
		{
			_controls = new Dictionary<Control, ObjectFieldInfo>();
			container.Add(this);
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			components = new Container();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// An unbound control reads as "", which matches DefaultValue so the designer does not
		/// serialize empty names.
		/// </summary>
		[DefaultValue("")]
		public virtual string GetFieldName(Control control)
		{
			string result = "";

			if (_controls.ContainsKey(control) == true)
			{
				result = _controls[control].DataFieldName;
			}

			return result;
		}

		public virtual void SetFieldName(Control control, string text)
		{
			if (control == null)
			{
				throw new ArgumentNullException("control");
			}

			// Null or empty text unbinds the control. Any other text either adds a mapping or
			// renames the existing entry in place.
			if (text == null || text.Length == 0)
			{
				if (_controls.ContainsKey(control) == true)
				{
					_controls.Remove(control);
				}
			}
			else
			{
				if (!_controls.ContainsKey(control))
				{
					var info = new ObjectFieldInfo(text);
					_controls.Add(control, info);
				}
				else
				{
					ObjectFieldInfo info = _controls[control];
					info.DataFieldName = text;
				}
			}
		}

		/// <summary>
		/// Any Control gets the FieldName property, and nothing else does.
		/// </summary>
		public bool CanExtend(object extendee)
		{
			if (extendee is Control)
			{
				return true;
			}

			return false;
		}
		public void Select(object DataObject)
		{
			_DataObject = DataObject;
			CopyObjectToControls();
		}
		private void CopyObjectToControls()
		{
			// With no selected object the controls are left as they are.
			if (_DataObject == null) return;
			foreach(var kvp in _controls)
			{
				// A null field value is passed on as DBNull, so the control is cleared instead of
				// keeping a value from a previously selected object.
				var theValue = Munger.GetValue(_DataObject,kvp.Value.DataFieldName);
				ControlSetValue(kvp.Key, theValue ?? DBNull.Value);
			}
		}
		public void Update()
		{
			CopyControlsToObject();
		}
		public void CopyControlsToObject()
		{
			if (_DataObject == null)return;
			foreach(var kvp in _controls)
			{
				try
				{
					// A failure on one field is caught here, so the loop goes on to the next bound
					// control.
					Munger.SetValue(_DataObject,kvp.Value.DataFieldName,ControlGetValue(kvp.Key));
				}
				catch(Exception)
				{
				}
			}
		}
		/// <summary>
		/// Reads the property that fits the control type and falls back to Text. A value whose
		/// SafeDataCaster string form is empty is returned as DBNull, so it is written to the
		/// object as DBNull rather than as that value.
		/// </summary>
		private object ControlGetValue(Control theControl)
		{
			object theResult;
			if (theControl is ObjectBinderColumn)
			{
				theResult = (theControl as ObjectBinderColumn).Value;
			}
			else
			{
				if (theControl is DateTimePicker)
					theResult = (theControl as DateTimePicker).Value;
				else if (theControl is MonthCalendar)
					theResult = (theControl as MonthCalendar).SelectionStart;
				else if (theControl is CheckBox)
					theResult = (theControl as CheckBox).Checked;
				else if (theControl is SpinSlider)
					theResult = (theControl as SpinSlider).Value;
				else if (theControl is RadioButton)
					theResult = (theControl as RadioButton).Checked;
				else
					theResult = theControl.Text;
			}
			if (SYTAREX.Services.SafeDataCaster.ToString(theResult).Length == 0)
				return DBNull.Value;
			return theResult;
		}
		private void ControlSetValue(Control theControl, object Value)
		{
			try
			{
				if (theControl is ObjectBinderColumn)
				{
					(theControl as ObjectBinderColumn).Value = Value;
				}
				else
				{
					if (theControl is DateTimePicker)
					{
						var theDTP = (DateTimePicker)theControl;
						try
						{
							// A value that is neither DateTime nor a boxed int, such as DBNull,
							// makes the int cast throw, and the catch then shows the current time.
							if (Value is DateTime)
								theDTP.Value = (DateTime)Value;
							else
								theDTP.Value = SafeDataCaster.DateFromValue((int)Value);
						}catch
						{
							theDTP.Value = DateTime.Now;
						}
					}
					if (theControl is MonthCalendar)
					{
						var theMC = (MonthCalendar)theControl;
						try
						{
							if (Value is DateTime)
								theMC.SelectionStart = (DateTime)Value;
							else
								theMC.SelectionStart = SafeDataCaster.DateFromValue((int)Value);
						}
						catch
						{
							theMC.SelectionStart = DateTime.Now;
						}

					}
					else if (theControl is CheckBox)
						(theControl as CheckBox).Checked = Value.ToBool();
					else if (theControl is SpinSlider)
						(theControl as SpinSlider).Value = Value.ToFloat();
					else if (theControl is RadioButton)
						(theControl as RadioButton).Checked = Value.ToBool();
					else
					{
						// DBNull.ToString() yields "", so a field with no value clears the
						// control's text.
						try
						{
							theControl.Text = Value.ToString();
						}catch
						{
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Maps each bound control instance to its field name. Entries exist only for non-empty
		/// names.
		/// </summary>
		private readonly Dictionary<Control, ObjectFieldInfo> _controls;
		/// <summary>
		/// The object given to the last Select call. Both copy directions read from or write to it.
		/// </summary>
		private object _DataObject;

		private IContainer components = null;

	}
	/// <summary>
	/// A mutable holder, so SetFieldName can rename a binding without replacing the dictionary
	/// entry.
	/// </summary>
	internal class ObjectFieldInfo
	{
		public string DataFieldName = "";
		public ObjectFieldInfo(string DataFieldName)
		{
			this.DataFieldName = DataFieldName;
		}
	}
}
