/*
 * A numeric input control combining a caption, an optional glyph, a horizontal slider, a spin box
 * and a unit label, all painted by hand on a single window. One internal value is kept in base
 * units (millimetres for distance, Celsius for temperature). ScaleValue converts it to and from
 * the displayed unit set up by UpdateUnitState. Slider drags, spin clicks, the mouse wheel and the
 * timed repeat all go through DoChangeValue, which snaps to tics, asks Validate and raises
 * Changed. Typed text takes a separate path: TextBoxShow opens an overlay editor, and
 * ProcessTextValue parses the text with an optional unit suffix, widens or clamps the range,
 * validates, and raises Changed only if the value moved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
namespace SYTAREX.UI.Graphite
{
	/// <summary>
	/// Changed is the default event, so double-clicking the control in the designer wires that
	/// event.
	/// </summary>
	[DefaultEvent("Changed")]
	public class SpinSlider : Control
	{
		/// <summary>
		/// Handlers may set Cancel on the arguments to put the previous value back.
		/// </summary>
		public delegate void ChangeVaidationHandler(object sender, ValidationEventArgs cancelEventArgs);
		public event EventHandler Changed;
		/// <summary>
		/// Raised by DoOverrideMinMax when a value outside Min/Max widens the range.
		/// </summary>
		public event EventHandler MaxChanged;
		public event ChangeVaidationHandler Validate;
		public event MouseEventHandler SliderMouseDown;
		public event MouseEventHandler SliderMouseUp;

        /// <summary>
        /// Only Edit, Readout, SmallEdit and SmallReadout are tested by the drawing and mouse code,
        /// and most other names are aliases of those four. Command through ValueAndLabel take the
        /// next numbers, 4 to 10, so they fall through to the non-slider drawing path with no spin
        /// arrows.
        /// </summary>
        public enum SpinSliderDisplayModes
        {
            Edit = 0, Readout = 1, SmallEdit = 2, SmallReadout = 3,
            Command, Local, ValueFirst, Abosolute, smAllRelative, UnitsOnly, ValueAndLabel,
            Normal = Edit, Slider = Edit, AlwaysSlider = Edit, Always = Edit, Both = Edit, Combined = Edit, Horizontal = Edit, Graphite = Edit,
            Numeric = SmallEdit, Integer = SmallEdit, Textbox = SmallEdit, NormalTextBox = SmallEdit, SpinCtrlOnly = SmallEdit,
            ValueLock = Readout, ValueOnly = SmallReadout
        }

		/// <summary>
		/// Carries the value before and after a proposed change; Cancel starts out false.
		/// </summary>
		public class ValidationEventArgs
		{
            private float _oldValue;
            private float _newValue;
			private bool _cancel;

			public ValidationEventArgs(float OldValue, float NewValue)
			{
				_oldValue = OldValue;
				_newValue = NewValue;
				Cancel = false;
			}

			public float OldValue
			{
				get { return _oldValue; }
			}
			public float NewValue
			{
				get { return _newValue; }
			}
			public bool Cancel
			{
				get { return _cancel; }
				set { _cancel = value; }
			}
		}
		/// <summary>
		/// When true, Value and typed entries widen Min/Max to fit the new value, within
		/// HardMin/HardMax, instead of only clamping.
		/// </summary>
		private bool _blnOverrideMax = true;
		private bool _blnHideDisabledText = false;
		protected const int BG_SIDE_HEIGHT = 5;
		private const int BG_SIZE_WIDTH = 3;
		protected const int BG_TOP = 4;
		private int _intCaptionWidth = 100;
		private int _intUnitWidth = 45;
		private string _strUnits;
		private int _intSpinWidth = 61;
		private const int PAD = 2;
		/// <summary>
		/// Outer limits that DoOverrideMinMax never widens past; Min and Max pull these outward if
		/// set beyond them.
		/// </summary>
		private float _fltHardMax = 10000000;
		private float _fltHardMin = -10000000;
		private float _fltMax = 100;
		private float _fltMin = 0;
		protected float _fltValue = 0;
		private float _fltOldValue = 0;
		private float _fltIncrement = 1;
		/// <summary>
		/// Internal units per displayed unit, such as 25.4 mm per inch; ScaleValue divides by it,
		/// and the spin and wheel steps multiply Increment by it.
		/// </summary>
		private float _fltScaleFactor = 1;
		/// <summary>
		/// Zero turns off both tic marks and the snapping in DoChangeValue.
		/// </summary>
		private float _fltTicSpace = 0;
		private string _strFormat = "0.0";
		private string strKey;
		private SpinSliderDisplayModes _Mode = SpinSliderDisplayModes.Edit;
		private CaptionAlignments _CaptionAlignment = CaptionAlignments.Left;
		private Bitmap _bmpImage;
		/// <summary>
		/// Stops a second commit of the same edit, since Return, Leave and LostFocus all reach
		/// ProcessTextValue.
		/// </summary>
		private bool IsTextValueProcessed =false;
		private Bitmap _bmpArrorUpDown = Properties.Resources.ArrowUpDown1;
		private const int SPIN_HEIGHT = 15;
		private const int SPIN_WIDTH = 10;
		private bool _showDisabledValue = true;
        private readonly Image _imgHandle = Properties.Resources.MetalSliderHandle4;
        private readonly Image _imgHandleHilight = Properties.Resources.SliderHandleHilight;

        /// <summary>
        /// Replaced in the constructor by the handle image's real width; slider mapping subtracts
        /// it so the handle stays inside the track.
        /// </summary>
        private int HANDLE_WIDTH = 4;
		/// <summary>
		/// Last cursor position, used to highlight the handle; reset to Point.Empty when the mouse
		/// leaves.
		/// </summary>
		protected Point _ptMouse;
		/// <summary>
		/// True only while a left-button drag that began on the slider is in progress.
		/// </summary>
		private bool _blnInDrawSlider = false;
		/// <summary>
		/// The press that the repeat timer replays; cleared on mouse up.
		/// </summary>
		private MouseEventArgs _argsMouseDown;
		private Timer _timerClick;
		private TextBox _txtEditBox;

		private UnitsSystem _unitSystem = UnitsSystem.Metric;
		private UnitModes _UnitMode = UnitModes.Custom;

		public SpinSlider()
		{
			// Double buffering together with AllPaintingInWmPaint keeps the full repaint on every
			// mouse move from flickering.
			SetStyle(
				ControlStyles.ResizeRedraw |  ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            HANDLE_WIDTH = _imgHandle.Width;

			// Equal minimum and maximum heights pin the control to SPIN_HEIGHT, 15 px, however it
			// is resized.
			MinimumSize = new Size(80, SPIN_HEIGHT);
			MaximumSize = new Size(99100, SPIN_HEIGHT);

			// UseStatic defers the unit system to the global localization setting; UpdateUnitState
			// then sets scale, format, increment and label to match.
			_unitSystem = UnitsSystem.UseStatic;
			UpdateUnitState();

			_timerClick = new Timer();
			_timerClick.Tick += new System.EventHandler(_timerClick_Tick);
		}

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                if (_bmpArrorUpDown != null)
                {
                    _bmpArrorUpDown.Dispose();
                }
            }
        }



		public string Key
		{
			get { return strKey; }
			set { strKey = value; }
		}

		public Bitmap Glyph
		{
			get { return _bmpImage; }
			set { 
					_bmpImage = value;
					Invalidate();
			}
		}
        public bool FillVisible { get { return true; } set { } }
		public SpinSliderDisplayModes DisplayMode
		{
			get { return _Mode; }
			set { _Mode = value;
			Invalidate();}
		}
		public CaptionAlignments CaptionAlignment
		{
			get { return _CaptionAlignment; }
			set { _CaptionAlignment = value;
				Invalidate();
			}
		}

		public string Format
		{
			get { return _strFormat; }
			set { _strFormat = value; }
		}

		public bool OverrideMax
		{
			get { return _blnOverrideMax; }
			set { _blnOverrideMax = value; }
		}

		public int CaptionWidth
		{
			get { return _intCaptionWidth; }
			set { _intCaptionWidth = value; Invalidate(); }
		}
		[Description("Specifies the amount to increment to decrement the value by when a spin button is pressed.")]
		[Category("Data")]
		public float Increment
		{
			get { return _fltIncrement; }
			set { _fltIncrement = value; Invalidate(); }
		}
		/// <summary>
		/// Raising Min pulls the current value up to it, and a Min below HardMin lowers HardMin
		/// with it. No repaint is requested here.
		/// </summary>
		public float Min
		{
			get { return _fltMin; }
			set {
				_fltMin = value;
				if (_fltValue < _fltMin)
					_fltValue = _fltMin;
				if (_fltMin < _fltHardMin)
					_fltHardMin = _fltMin;
			}
		}

		/// <summary>
		/// Mirrors Min: lowering Max clamps the value down, and a Max above HardMax raises HardMax.
		/// </summary>
		public float Max
		{
			get { return _fltMax; }
			set {
				_fltMax = value;
				if (_fltValue > _fltMax)
					_fltValue = _fltMax;
				
				if (_fltMax > _fltHardMax)
					_fltHardMax = _fltMax;
			}
		}
		/// <summary>
		/// Tightening HardMin past Min goes through the Min setter, so the value is clamped as
		/// well.
		/// </summary>
		public float HardMin
		{
			get { return _fltHardMin; }
			set {
				_fltHardMin = value;
				if (_fltHardMin > _fltMin) 
					Min = _fltHardMin;
				}
		}
		public float HardMax
		{
			get { return _fltHardMax; }
			set {
				_fltHardMax = value;
				if (_fltHardMax < _fltMax)
					Max = _fltHardMax;
				}
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Always)] 
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Bindable(true)]
		public override string Text
		{
			// Never null: Mono cannot create the window with a null caption.
			get { return _strText ?? ""; }
			set { _strText = value; }
		}
		private string _strText;

		/// <summary>
		/// Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 becomes 2 and
		/// 3.5 becomes 4.
		/// </summary>
		public int ValueInt
		{
			get { return Convert.ToInt32(_fltValue); }
		}
		public string UnitLabel
		{
			get { return _strUnits; }
			set { _strUnits = value; Invalidate(); }
		}
		/// <summary>
		/// The value in display units. Temperature in Imperial is converted from Celsius directly,
		/// e.g. 100 becomes 100*1.8+32 = 212. Every other case divides by the scale factor, e.g.
		/// 50.8 mm in Imperial distance shows as 2.
		/// </summary>
		public float ScaleValue
		{
			get
			{
				if (_UnitMode == UnitModes.Temperature)
					if (_unitSystem == UnitsSystem.Imperial || _unitSystem == UnitsSystem.UseStatic && Services.StaticLocalization.UnitSystem == UnitsSystem.Imperial)
						return _fltValue *1.8f +32;
				return (_fltValue / _fltScaleFactor);
			}
			set
			{
				// Inverse of the getter: 212 °F is stored as (212-32)*5/9 = 100 °C, and 2 inches
				// is stored as 2*25.4 = 50.8 mm. No clamping happens here; callers clamp
				// afterwards.
				if (_UnitMode == UnitModes.Temperature)
					if (_unitSystem == UnitsSystem.Imperial || _unitSystem == UnitsSystem.UseStatic && Services.StaticLocalization.UnitSystem == UnitsSystem.Imperial)
					{
						_fltValue = (value - 32) * (5f / 9f);
						return;
					}

						_fltValue = (value * _fltScaleFactor);
			}
		}

		public UnitModes UnitMode
		{
			get { return _UnitMode; }
			set { _UnitMode = value;
				UpdateUnitState();
			}
		}

		/// <summary>
		/// UseStatic is resolved on every read, so the result follows the global setting. Derived
		/// unit state only changes when UpdateUnitState runs again.
		/// </summary>
		public UnitsSystem UnitSystem
        {
            get
            {
                if (_unitSystem == UnitsSystem.UseStatic)
					return Services.StaticLocalization.UnitSystem;
                else
                    return _unitSystem;

            }
            set
            {
            }
        }

		/// <summary>
		/// Sets scale factor, format, spin increment and label from UnitMode and the resolved unit
		/// system. Custom matches no branch and keeps whatever was set. Percent writes Min and Max
		/// directly, so the current value is not clamped here. For Imperial temperature the factor
		/// 5/9 only sizes the steps: 0.1 °F becomes about 0.056 °C internally.
		/// </summary>
		public void UpdateUnitState()
		{
            
            if (_UnitMode == UnitModes.Distance)
            {
                if (UnitSystem == UnitsSystem.Imperial)
                {
                    _fltScaleFactor = 25.4f;
                    Format = "0.00";
                    _fltIncrement = 0.1f;
                    _strUnits = "IN";
                }
                else
                {
                    _fltScaleFactor = 1;
                    Format = "0.00";
                    _fltIncrement = 1;
                    _strUnits = "mm";
                }
            }
            else if (_UnitMode == UnitModes.Velocity)
            {
                if (UnitSystem == UnitsSystem.Imperial)
                {
                    _fltScaleFactor = 25.4f;
                    Format = "0.000";
                    _fltIncrement = 0.1f;
                    _strUnits = "IN/µs";
                }
                else
                {
                    _fltScaleFactor = 1;
                    Format = "0.000";
                    _fltIncrement = 0.1f;
                    _strUnits = "mm/µs";
                }
            }
			else if (_UnitMode == UnitModes.Quantity)
			{
				_fltScaleFactor = 1;
				Format = "0";
				_fltIncrement = 1;
				_strUnits = "";
			}
			else if (_UnitMode == UnitModes.Angle)
			{
				_fltScaleFactor = 1;
				Format = "0.00";
				_fltIncrement = 1;
				_strUnits = "°";
			}
			else if (_UnitMode == UnitModes.Frequency)
			{
				_fltScaleFactor = 1;
				Format = "0.00";
				_fltIncrement = 0.1f;
				_strUnits = "MHz";
			}
			else if (_UnitMode == UnitModes.Time)
			{
				_fltScaleFactor = 1;
				Format = "0.00";
				_fltIncrement = 1;
				_strUnits = "µs";
			}
            else if (_UnitMode == UnitModes.Percent)
            {
                _fltScaleFactor = 1;
                Format = "0.00";
                _fltIncrement = 1;
                _strUnits = "%";
				_fltMin = 0;
				_fltMax = 100;
			}
			else if (_UnitMode == UnitModes.Temperature)
            {
                if (UnitSystem == UnitsSystem.Imperial)
                {
                    _fltScaleFactor = 5f / 9f;
                    Format = "0.0";
                    _fltIncrement = 0.1f;
                    _strUnits = "°F";
                }
                else
                {
                    _fltScaleFactor = 1;
                    Format = "0.0";
                    _fltIncrement = 0.1f;
                    _strUnits = "°C";
                }
            }
            Invalidate();
		}

        [Description("Specifies the value.")]
        [Category("Data")]
		public float Value
		{
			get
			{
				if (UnitMode == UnitModes.Quantity)
				{
					return (float) Math.Round(_fltValue, 0);
				}
				else
				{
					return _fltValue;
				}
			}
			set
			{
				// The range is widened first (when OverrideMax is set), then clamped to Min/Max.
				// With OverrideMax off, out-of-range values are simply clipped.
				_fltValue = value;
				DoOverrideMinMax();
				ValidateProperties();
				Invalidate();
			}
		}

		/// <summary>
		/// Clamps the stored value into Min..Max; Min is tested first.
		/// </summary>
		private void ValidateProperties()
		{
			if (_fltValue < _fltMin )
				_fltValue = _fltMin;
			if (_fltValue > _fltMax)
				_fltValue = _fltMax;
		}

		/// <summary>
		/// These unit setters assume the stored value is in millimetres. They skip range checks, so
		/// ProcessTextValue applies DoOverrideMinMax and clamps after calling them.
		/// </summary>
		[Browsable(false)]
		public float ValueMM
		{
			get { return _fltValue; }
			set { _fltValue = value; Invalidate(); }
		}
		[Browsable(false)]
		public float ValueM
		{
			get { return _fltValue / 1000; }
			set { _fltValue = value * 1000; Invalidate(); }
		}
		[Browsable(false)]
		public float ValueCM
		{
			get { return _fltValue / 10; }
			set { _fltValue = value * 10; Invalidate(); }
		}
		[Browsable(false)]
		public float ValueDM
		{
			get { return _fltValue / 100; }
			set { _fltValue = value * 100; Invalidate(); }
		}
		[Browsable(false)]
		public float ValueIN
		{
			// 0.0393701 inches per millimetre, so 25.4 mm reads as 1.0 and a set of 1.0 stores
			// about 25.4.
			get { return _fltValue * 0.0393701F; }
			set { _fltValue = value / 0.0393701F; Invalidate(); }
		}
		[Browsable(false)]
		public float ValueFT
		{
			get { return _fltValue * 0.00328084F; }
			set { _fltValue = value / 0.00328084F; Invalidate(); }
		}

		/// <summary>
		/// Painting order: glyph, caption and unit label, tic marks and slider track, handle, spin
		/// box, arrows, then the formatted display value centred in the spin box.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			Rectangle sliderRect = RectSlider;
			Rectangle spinRect = RectSpinner;

			if (_bmpImage != null)
			{
				// The glyph sits at the far left. With right-aligned captions it moves to just
				// left of the slider, or of the spinner when no slider is drawn.
				int nX = 0;
				if (_CaptionAlignment == CaptionAlignments.Right)
				{
					if (_Mode == SpinSliderDisplayModes.Edit)
						nX = sliderRect.X - _bmpImage.Width - PAD;
					else
						nX = spinRect.X - _bmpImage.Width - PAD;
				}
				if (Enabled)
					g.DrawImage(_bmpImage, nX, 0);
				else
					ControlPaint.DrawImageDisabled(g, _bmpImage, nX, 0, Color.Gray);
			}
			// SmallReadout draws neither caption nor unit label, which matches RectSpinner not
			// reserving the unit column in that mode.
			if (_Mode != SpinSliderDisplayModes.SmallReadout)
			{
				Rectangle rct = RectCaption;
				using (StringFormat sf = new StringFormat())
				{
					if (_CaptionAlignment == CaptionAlignments.Left)
						sf.Alignment = StringAlignment.Near;
					else
						sf.Alignment = StringAlignment.Far;

					if (Enabled)
					{
						g.DrawString(Text, Font, Brushes.Black, rct, sf);
						g.DrawString(_strUnits, Font, Brushes.Black, Width - UnitWidth, 0);
					}
					else
					{
						if (_showDisabledValue)
						{
							g.DrawString(Text, Font, Brushes.DimGray, rct, sf);
						}
						g.DrawString(_strUnits, Font, Brushes.DimGray, Width - UnitWidth, 0);
					}
				}
			}

			if (_Mode == SpinSliderDisplayModes.Edit)
			{
				int n = ValueToScreen(_fltValue);

				if (_fltTicSpace > 0)
				{
					using (Pen pen = new Pen(Color.DimGray))
					{
						// One tic per TicSpace step from Min up to and including Max; the 3.5 px
						// offset lines each tic up with the middle of the handle drawn at that
						// value.
						float fltM = _fltMin;
						while (fltM <= _fltMax)
						{
							float fltX = ValueToScreen(fltM) + 3.5f;
							g.DrawLine(pen, fltX, sliderRect.Top + 2, fltX, sliderRect.Bottom - 4);
							fltM += _fltTicSpace;
						}
					}
				}
				// When disabled, the whole track is drawn as one light bar and no handle is drawn.
				if (!Enabled)
				{
					n = sliderRect.Left + 3;
					GraphicsExtenders.DrawBox(g, new Rectangle(sliderRect.Left, BG_TOP, sliderRect.Width - 1, BG_SIDE_HEIGHT), Color.LightGray, Color.DimGray, BG_SIZE_WIDTH, 1);
				}
				else
				{
					// When enabled, the track is split at the handle: light from the left edge to
					// the handle, dark from the handle to the right end.
					GraphicsExtenders.DrawBox(g, new Rectangle(sliderRect.Left, BG_TOP, n - sliderRect.Left + 2, BG_SIDE_HEIGHT), Color.LightGray, Color.DimGray, BG_SIZE_WIDTH, 1);
					GraphicsExtenders.DrawBox(g, new Rectangle(n, BG_TOP, sliderRect.Right - n - 1, BG_SIDE_HEIGHT), Color.SlateGray, Color.DimGray, BG_SIZE_WIDTH, 1);
				}

				if (Enabled)
				{
					// The highlighted handle image is used while the cursor is over the handle's
					// hit area.
					if (RectHandle().Contains(_ptMouse))
					{
						g.DrawImage(_imgHandleHilight, n, 1);
					}
					else
					{
						g.DrawImage(_imgHandle, n, 1);
					}
				}
			}


			GraphicsExtenders.DrawBox(g, spinRect, Color.Gainsboro, Color.DimGray, 7, 1);

			if (Enabled && (_Mode == SpinSliderDisplayModes.Edit || _Mode == SpinSliderDisplayModes.SmallEdit))
			{
				// The arrow bitmap is a 7×4 strip holding two glyphs: rows 0–3 go on the left
				// button and rows 4–7 on the right.
				g.DrawImage(_bmpArrorUpDown, new Rectangle(spinRect.Left + 3, spinRect.Top + 7, 7, 4), new Rectangle(0, 0, 7, 4), GraphicsUnit.Pixel);
				g.DrawImage(_bmpArrorUpDown, new Rectangle(spinRect.Right - SPIN_WIDTH, spinRect.Top + 4, 7, 4), new Rectangle(0, 4, 7, 4), GraphicsUnit.Pixel);
			}


			using (StringFormat sf = new StringFormat())
			{
				sf.Alignment = StringAlignment.Center;
				// HideDisabledText blanks the value only while the control is disabled.
				if (Enabled || !_blnHideDisabledText)
					g.DrawString(ScaleValue.ToString(Format), Font, Brushes.Black, spinRect, sf);
			}
		}
		/// <summary>
		/// Hit area for the handle highlight: 8 px wide starting at the handle's left edge.
		/// </summary>
		private Rectangle RectHandle()
		{
			return new Rectangle(ValueToScreen(_fltValue), 1, 8, SPIN_HEIGHT - 3);
		}
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (_Mode == SpinSliderDisplayModes.Readout || _Mode == SpinSliderDisplayModes.SmallReadout)
				return;

			// e.Delta / 120 is integer division, so each standard notch is one step and smaller
			// deltas do nothing. For Imperial distance one notch adds 0.1*25.4 = 2.54 mm.
			float fltTempValue = _fltValue + _fltIncrement * (e.Delta / 120) * _fltScaleFactor;
			if (fltTempValue < _fltMin)
				fltTempValue = _fltMin;
			if (fltTempValue > _fltMax)
				fltTempValue = _fltMax;

			DoChangeValue(fltTempValue);
		}

		/// <summary>
		/// Space for the caption, ending PAD before the slider in Edit mode or before the spinner
		/// otherwise. A glyph's width is removed from it, and for left alignment the caption starts
		/// after the glyph.
		/// </summary>
		private Rectangle RectCaption
		{
			get
			{
				Rectangle rct;
				if (_Mode == SpinSliderDisplayModes.Edit)
				{
					rct = new Rectangle(0, 0, RectSlider.X - PAD, SPIN_HEIGHT);
				}
				else
				{
					rct = new Rectangle(0, 0, RectSpinner.X - PAD, SPIN_HEIGHT);
				}
				if (_bmpImage != null)
				{
					rct.Width -= _bmpImage.Width;
					if (_CaptionAlignment == CaptionAlignments.Left)
					{
						rct.X += _bmpImage.Width;
					}
				}
				return rct;
			}
		}

		/// <summary>
		/// The spinner is right-aligned, just left of the unit column except in SmallReadout, where
		/// it takes the unit column's place.
		/// </summary>
		private Rectangle RectSpinner
		{
			get
			{
				if (_Mode == SpinSliderDisplayModes.SmallReadout)
					return new Rectangle(Width - _intSpinWidth - PAD, 0, _intSpinWidth, SPIN_HEIGHT);
				else
					return new Rectangle(Width - UnitWidth - _intSpinWidth - PAD, 0, _intSpinWidth, SPIN_HEIGHT);
			}
		}
		/// <summary>
		/// The middle of the spinner between the two arrow buttons; with the default 61 px spinner
		/// this is 41 px wide.
		/// </summary>
		private Rectangle RectSpinText
		{
			get { 
				Rectangle rct = RectSpinner;
				rct.Inflate(-SPIN_WIDTH, 0);
				return rct;
			}
		}
		/// <summary>
		/// The left SPIN_WIDTH pixels of the spinner lower the value.
		/// </summary>
		private Rectangle RectSpinDown
		{
			get
			{
				Rectangle rctSpinner = RectSpinner;
				return new Rectangle(rctSpinner.Left, rctSpinner.Top, SPIN_WIDTH, rctSpinner.Height);
			}
		}
		/// <summary>
		/// The right SPIN_WIDTH pixels of the spinner raise the value.
		/// </summary>
		private  Rectangle RectSpinUp
		{
			get
			{
				Rectangle rctSpinner = RectSpinner;
				return new Rectangle(rctSpinner.Right - SPIN_WIDTH, rctSpinner.Top, SPIN_WIDTH, rctSpinner.Height);
			}
		}
		/// <summary>
		/// The slider starts after the caption column when Text is set, otherwise after the glyph,
		/// otherwise at 0. It gets whatever width is left before the unit and spinner columns.
		/// Example: Width 300 with a caption gives X 102 and width 300-102-45-61-4 = 88.
		/// </summary>
		protected Rectangle RectSlider
		{
			get
			{
				int nOffset = 0;
				if (Text != null && Text.Length > 0)
				{
					nOffset = _intCaptionWidth + PAD;
				}
				else
				{
					if (_bmpImage != null)
					{
						nOffset = _bmpImage.Width + PAD;
					}
				}
				return new Rectangle(nOffset, 0, Width - nOffset - UnitWidth - _intSpinWidth - PAD * 2, SPIN_HEIGHT);
			}
		}
		public int UnitWidth
		{
			get { return _intUnitWidth; }
			set { _intUnitWidth = value; }
		}
		public bool HideDisabledText
		{
			get { return _blnHideDisabledText; }
			set { _blnHideDisabledText = value; }
		}
		public float TicSpace
		{
			get { return _fltTicSpace; }
			set { _fltTicSpace = value; }
		}
		public bool ShowDisabledValue
		{
			get { return _showDisabledValue; }
			set { _showDisabledValue = value; Invalidate(); }
		}

		/// <summary>
		/// Linear mapping of a value onto the track minus the handle width; an empty range puts
		/// every value at the left edge. Example: Min 0, Max 100, slider at X 102 and 88 wide, 8 px
		/// handle: value 50 gives floor(80/100*50)+102 = 142.
		/// </summary>
		public int ValueToScreen(float Value)
		{
			Rectangle rctSlider = RectSlider;

			float fltRange = _fltMax - _fltMin;
			if (fltRange == 0)
				return rctSlider.Left;
			else
				return (int)Math.Floor((double)((rctSlider.Width - HANDLE_WIDTH) / fltRange * (Value - _fltMin))) + rctSlider.Left;
		}

		/// <summary>
		/// Inverse of ValueToScreen, clamped to Min..Max. With the same numbers, X 142 gives
		/// (142-102)/80*100 + 0 = 50.
		/// </summary>
		public float ScreenToValue(int X)
		{
			Rectangle rctSlider = RectSlider;
			float fltValue = (float)(X - rctSlider.Left) / (float)(rctSlider.Width - HANDLE_WIDTH) * (_fltMax - _fltMin) + _fltMin;
			if (fltValue < _fltMin)
				fltValue = _fltMin;
			if (fltValue > _fltMax)
				fltValue = _fltMax;
			return fltValue;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Every move repaints so the handle highlight follows the cursor, even when no drag is
			// in progress.
			_ptMouse = e.Location;
			Invalidate();
			if (!(((e.Button & MouseButtons.Left) == MouseButtons.Left) && (Enabled) && _Mode != SpinSliderDisplayModes.Readout) || _Mode == SpinSliderDisplayModes.SmallReadout)
				return;
			if (_blnInDrawSlider)
			{
				// Half the handle width is subtracted so the handle's centre, not its left edge,
				// follows the cursor.
				DoChangeValue(ScreenToValue(e.X - (HANDLE_WIDTH / 2)));
			}
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			_ptMouse = Point.Empty;
			Invalidate();
		}
		/// <summary>
		/// Stops the spin repeat when focus moves elsewhere, since the button release may never
		/// arrive here.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			if (_timerClick != null)
				_timerClick.Enabled = false;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Presses other than left, presses while disabled, and presses in either readout mode
			// are ignored.
			if (!(((e.Button & MouseButtons.Left) == MouseButtons.Left) && (Enabled) && _Mode != SpinSliderDisplayModes.Readout) || _Mode == SpinSliderDisplayModes.SmallReadout)
				return;

			_blnInDrawSlider = false;
			if (RectSlider.Contains(e.Location))
			{
				_blnInDrawSlider = true;
				if (SliderMouseDown != null)
					SliderMouseDown(this, e);
				DoChangeValue(ScreenToValue(e.X - (HANDLE_WIDTH / 2)));
			}
			else if (RectSpinner.Contains(e.Location))
			{
				if (e.Button == MouseButtons.Left)
				{
					if (RectSpinDown.Contains(e.Location))
					{
						float fltTempValue = _fltValue;
						// When tics are wider than Increment the button steps one tic in internal
						// units; otherwise it steps Increment converted by the scale factor.
						if (_fltTicSpace > _fltIncrement)
							fltTempValue = fltTempValue - _fltTicSpace;
						else
							fltTempValue = _fltValue - _fltIncrement * _fltScaleFactor;
						if (fltTempValue < _fltMin)
							fltTempValue = _fltMin;
						// The timer replays this press through OnMouseDown until mouse up, so
						// holding a button keeps stepping.
						StartRepeatTimer(e);
						DoChangeValue(fltTempValue);
					}
					else if (RectSpinUp.Contains(e.Location))
					{
						float fltTempValue = _fltValue;
						if (_fltTicSpace > _fltIncrement)
							fltTempValue = fltTempValue + _fltTicSpace;
						else
							fltTempValue = fltTempValue + _fltIncrement * _fltScaleFactor;
						if (fltTempValue > _fltMax)
							fltTempValue = _fltMax;
						StartRepeatTimer(e);
						DoChangeValue(fltTempValue);
					}
				}
			}
			// Any press on the control, including one on the spin text, hides an open editor; the
			// editor is shown on release instead.
			TextBoxHide();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Repeat stepping stops before the mode checks, so it also ends in readout modes.
			_argsMouseDown = null;
			_timerClick.Enabled = false;
			if (!(Enabled && _Mode != SpinSliderDisplayModes.Readout) || _Mode == SpinSliderDisplayModes.SmallReadout)
				return;
			if (_blnInDrawSlider)
			{
				_blnInDrawSlider = false;
				if (SliderMouseUp != null)
					SliderMouseUp(this, e);

				// A Quantity drag leaves fractional values along the way; releasing the mouse
				// commits the rounded whole number.
				if (UnitMode == UnitModes.Quantity)
				{
					float fltValue = (float)Math.Round(_fltValue, 0);
					DoChangeValue(fltValue);
				}
			}

			// With a context menu assigned, releasing the mouse opens it below the control's
			// bottom-left corner, in screen coordinates, instead of the editor.
			if (ContextMenuStrip != null)
			{
				// Translate the Drawing location into screen coords.
				Point p = Parent.PointToScreen(new Point(Left, Bottom));
				ContextMenuStrip.Show(p);
			}
			else if (RectSpinText.Contains(e.Location))
			{
				TextBoxShow();
			}
			else
				TextBoxHide();
		}
		protected virtual void TextBoxHide()
		{
			if (_txtEditBox != null)
			{
				_txtEditBox.Visible = false;
			}
		}

		/// <summary>
		/// The editor box is created once, added as a child control and reused. Each call moves it
		/// over the spin text, fills in the current display value and selects it.
		/// </summary>
		private void TextBoxShow()
		{
			if (_txtEditBox == null)
			{
				_txtEditBox = new TextBox();
				_txtEditBox.BackColor = Color.FromArgb(214, 214, 214);
				_txtEditBox.BorderStyle = BorderStyle.None;
				_txtEditBox.Size = new Size(SPIN_WIDTH, 13);
				_txtEditBox.TextAlign = HorizontalAlignment.Center;
				_txtEditBox.Visible = false;
				_txtEditBox.KeyDown += new KeyEventHandler(txtEditBox_KeyDown);
				_txtEditBox.Leave += new EventHandler(txtEditBox_Leave);
				_txtEditBox.KeyPress += new KeyPressEventHandler(txtEditBox_KeyPress);
				_txtEditBox.LostFocus += new System.EventHandler(txtEditBox_Leave);
				_txtEditBox.Enter += new EventHandler(txtEditBox_Enter);
				
				Controls.Add(_txtEditBox);
			}

			Rectangle rctTarget = RectSpinText;
			rctTarget.Inflate(0, -1);

			_txtEditBox.Location = rctTarget.Location;
			_txtEditBox.Size = rctTarget.Size;
			// The text is formatted with the invariant culture, which is also what
			// ProcessTextValue parses with.
			_txtEditBox.Text = ScaleValue.ToString(Format, System.Globalization.CultureInfo.InvariantCulture);
			_txtEditBox.Visible = true;
			_txtEditBox.SelectAll();
			_txtEditBox.Focus();
			IsTextValueProcessed = false;
		}

		/// <summary>
		/// Allows digits, control keys, '.', '-', the unit characters ' " m c, and blocks
		/// everything else.
		/// </summary>
		private void txtEditBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			TextBox t = (TextBox)sender;
			if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '\'' && e.KeyChar != '"' && e.KeyChar != 'm' && e.KeyChar != 'c' && e.KeyChar != '-' && e.KeyChar != '.')
				e.Handled = true;
			// When all text is selected the key replaces it, so the one-dot and one-minus checks
			// below are skipped.
			if (t.Text.Length == t.SelectionLength)
				return;
			if (e.KeyChar == '.' && !t.SelectedText.Contains(".") && t.Text.IndexOf('.') > -1)
				e.Handled = true;
			if (e.KeyChar == '-' && t.Text.IndexOf('-') > -1)
				e.Handled = true;
		}

		private void txtEditBox_Leave(object sender, EventArgs e)
		{
			_txtEditBox.Visible = false;
			ProcessTextValue();
		}
		/// <summary>
		/// Splits the text into a numeric prefix and a unit suffix. Parse failures leave the value
		/// untouched, and an empty box commits nothing.
		/// </summary>
		private void ProcessTextValue()
		{
			if (IsTextValueProcessed)
				return;
            float fltValue = 0;
			float fltColVal = 0;

			string strValue = _txtEditBox.Text.Trim();
			string strUnit = "";
			if (String.IsNullOrEmpty(strValue))
				return;
			int nPos = 0;
			while (nPos < strValue.Length)
			{
				char chr = strValue[nPos];
				// The first character is always taken into the number, so a leading sign is
				// allowed. The prefix then stops at the first character that is not '-', '.' or a
				// digit.
				if (nPos == 0 || chr == '-' || chr == '.' || Char.IsDigit(chr))
				{
					// continue
				}
				else
				{
					break;
				}
				nPos++;
			}

			// Example: "12.5cm" splits into "12.5" and unit "cm", and ValueCM stores 125 mm. "3'"
			// goes through ValueFT and becomes about 914.4 mm.
			if (nPos < strValue.Length)
			{
				strUnit = strValue.Substring(nPos);
				strValue = strValue.Substring(0, nPos);
			}

            try
            {
                if (!float.TryParse(strValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fltValue))
                    return;
                // Round-tripping through Format rounds the input to the displayed precision, e.g.
                // 1.234 with "0.00" becomes 1.23.
                if (!float.TryParse(fltValue.ToString(Format, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fltColVal))
                    return;
            }
            catch(Exception)
            {
                Console.WriteLine("Unable to parse text value: {0}, format: {1}", _txtEditBox.Text, Format);
                return;
            }


			if (!String.IsNullOrEmpty(strUnit))
			{
				strUnit = strUnit.Trim().ToLower();
				if (strUnit == "'")
					ValueFT = fltColVal;
				else if (strUnit == "\"")
					ValueIN = fltColVal;
				else if (strUnit == "mm")
					ValueMM = fltColVal;
				else if (strUnit == "dm")
					ValueDM = fltColVal;
				else if (strUnit == "cm")
					ValueCM = fltColVal;
				else if (strUnit == "m")
					ValueM = fltColVal;
				else
					ScaleValue = fltColVal;
			}
			else
			{
				ScaleValue = fltColVal;
			}


			// Unit setters skip range checks, so the range is widened (if OverrideMax is on) and
			// the value clamped here.
			DoOverrideMinMax();

			if (_fltValue > _fltMax)
				_fltValue = _fltMax;
			else if (_fltValue < _fltMin)
				_fltValue = _fltMin;

			if (Validate != null)
			{
				// Validation compares against the value captured when the editor gained focus, not
				// the value just before parsing.
				ValidationEventArgs args = new ValidationEventArgs(_fltOldValue, _fltValue);
				Validate(this, args);
				if (args.Cancel)
					_fltValue = _fltOldValue;
			}
			// Changed is raised only when the committed value differs from the value at edit
			// start.
			if (_fltValue != _fltOldValue)
			{
				Invalidate();
				RaiseChanged();
			}
			IsTextValueProcessed = true;
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);

			if (_txtEditBox != null)
			{
				_txtEditBox.Visible = false;
			}
		}

		/// <summary>
		/// Return commits through the same path as leaving the box; Escape only hides it.
		/// </summary>
		private void txtEditBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtEditBox_Leave(sender, null);
			}
			else if (e.KeyCode == Keys.Escape)
			{
				_txtEditBox.Visible = false;
			}
		}

		private void txtEditBox_Enter(object sender, EventArgs e)
		{
			_fltOldValue = _fltValue;
		}

        /// <summary>
        /// Shared path for slider, spin, wheel and timer changes. Callers clamp to Min/Max
        /// beforehand. Changed is raised after every call, even when the value is unchanged or
        /// Validate cancelled it.
        /// </summary>
        private void DoChangeValue(float NewValue)
        {
            float fltPriorValue = _fltValue;
            _fltValue = NewValue;

            if (_fltTicSpace > 0)
            {
                if (_fltValue == _fltMin || _fltValue == _fltMax)
                {
                    // value is min or max, don't change
                }
                else
                {
                    // Values between the ends snap to the nearest tic counted from Min. Example:
                    // Min 0, TicSpace 5, 7.4 gives round(1.48)*5 = 5. Min and Max themselves are
                    // left as is.
                    _fltValue = (float)Math.Round((_fltValue - _fltMin) / _fltTicSpace) * _fltTicSpace + _fltMin;
                }
            }

            if (Validate != null)
            {
                ValidationEventArgs args = new ValidationEventArgs(fltPriorValue, _fltValue);
                Validate(this, args);
                if (args.Cancel)
                    _fltValue = fltPriorValue;
            }

            // Refresh paints immediately, so the control is redrawn before Changed handlers run.
            Refresh();
            RaiseChanged();
        }

		protected void  RaiseChanged()
		{
			if (Changed != null)
				Changed(this, null);
		}

		/// <summary>
		/// Clamps to the hard limits first, then widens Min or Max to reach the value. A symmetric
		/// range stays symmetric: Min -10, Max 10 and a value of 15 give -15..15, and MaxChanged is
		/// raised.
		/// </summary>
		private void DoOverrideMinMax()
		{
			if (!_blnOverrideMax)
				return;
			if (_fltValue > _fltHardMax)
				_fltValue = _fltHardMax;
			if (_fltValue < _fltHardMin)
				_fltValue = _fltHardMin;
			if (_fltValue > _fltMax)
			{
				if (_fltMin == -_fltMax)
					_fltMin = -_fltValue;
				_fltMax = _fltValue;
				if (MaxChanged != null)
					MaxChanged(this, new EventArgs());
			}
			if (_fltValue < _fltMin)
			{
				if (_fltMin == -_fltMax)
					_fltMax = -_fltValue;
				_fltMin = _fltValue;
				if (MaxChanged != null)
					MaxChanged(this, new EventArgs());
			}

		}
		/// <summary>
		/// First repeat after 500 ms; the tick handler then shortens the interval to 200 ms.
		/// </summary>
		private void StartRepeatTimer(MouseEventArgs e)
		{
			_argsMouseDown = e;
			_timerClick.Interval = 500;
			_timerClick.Enabled = true;
		}

		private void _timerClick_Tick(Object Sender, EventArgs E)
		{
			if (_argsMouseDown != null)
			{
				OnMouseDown(_argsMouseDown);
				_timerClick.Interval = 200;
			}
		}
	}
}
