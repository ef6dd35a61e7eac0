using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZennoRia.Controls.DropDown.PieceType;
using ZennoRia.Properties;
using SYTAREX.UI.Plastic;
using SYTAREX.UI.Popups;

namespace ZennoRia.Controls.DropDown.PieceType
{
    /// <summary>
    /// Provides a drop down interface for selecting the piece type for a model.
    /// </summary>
    [DefaultEvent("Changed")]
    public class PieceTypePicker : ToolButton
    {
        ///<summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates a new instance of a usable Piece Picker Drop Down Control.
        /// </summary>
        public PieceTypePicker()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Sets the button image to match the default Plate type, so the picker never shows the
            // base button's image before a type is assigned.
            UpdateToolButton();
        } // PieceTypePicker

        /// <summary>The current piece type shown by this drop down control.</summary>
        public PieceTypeEnum PieceType
        {
            get { return _PieceType; }
            // Setting the property refreshes the image at once, but raises no Changed event; only
            // PieceTypeChanged does that.
            set { _PieceType = value; UpdateToolButton(); }
        } PieceTypeEnum _PieceType = PieceTypeEnum.Plate;

        /// <summary>Occurs when the selection of the tool button is changed.</summary>
        public new event EventHandler Changed;

        /// <summary>
        /// Occurs when the dropdown is closed, either by loosing focus, 
        /// or by a selection being made.
        /// </summary>
        /// <param name="sender">The object sending the event</param>
        /// <param name="e">The System event arguments</param>
        private void DropDownClosed(object sender, EventArgs e)
        {
            // Drops both references when the popup closes, so the next mouse down always builds a
            // fresh drop down and popup.
            _FocusDropDown = null;
            _Popup = null;
        } // DropDownClosed

        /// <summary>
        /// Changes the appearance of the tool button to reflect to the selected piece type.
        /// </summary>
        private void UpdateToolButton()
        {
                 // A type with no branch here leaves the previous image in place.
                 if (_PieceType == PieceTypeEnum.Plate)        Image = Resources.PieceSimple;
            else if (_PieceType == PieceTypeEnum.Axial)        Image = Resources.PieceAxial;
            else if (_PieceType == PieceTypeEnum.Circumferential)  Image = Resources.PieceCircumferential;
            else if (_PieceType == PieceTypeEnum.Custom)       Image = Resources.PieceComplex;
        } // UpdateToolButton

        /// <summary>
        /// Calls the Changed event for the tool button.
        /// </summary>
        private void OnChanged()
        {
            // Handlers receive null rather than EventArgs.Empty, so they must not read the event
            // arguments.
            if (Changed != null) Changed(this, null);
        } // OnChanged

        private PieceTypeDropDown _FocusDropDown;
        private Popup _Popup;

        /// <summary>
        /// Each press creates a new drop down and popup; the old ones are only released in
        /// DropDownClosed.
        /// </summary>
        private void Picker_MouseDown(object sender, MouseEventArgs e)
        {
            _FocusDropDown = new PieceTypeDropDown();
            _Popup = new Popup(_FocusDropDown);
            _FocusDropDown.PieceTypeChanged += PieceTypeChanged;

            // Subscribe before showing, so a close that happens straight away still clears the
            // fields.
            _Popup.Closed += new ToolStripDropDownClosedEventHandler(DropDownClosed);
            _Popup.ShowBelow(this);
        } // Picker_MouseDown

        /// <summary>
        /// Updates the type and image, closes any open popup, then raises Changed, so handlers see
        /// the new PieceType value.
        /// </summary>
        private void PieceTypeChanged(PieceTypeEnum PieceType)
        {
            this.PieceType = PieceType;
            UpdateToolButton();
            // Close fires DropDownClosed, which sets _Popup to null.
            if (_Popup != null) _Popup.Close();

            OnChanged();
        } // PieceTypeChanged

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } // Dispose


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PieceTypePicker
            // 
            this.MinimumSize = new System.Drawing.Size(48, 22);
            this.Name = "PieceTypePicker";
            this.ShowArrow = true;
            this.Size = new System.Drawing.Size(48, 22);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Picker_MouseDown);
            this.ResumeLayout(false);

        } // InitializeComponent
        #endregion

    } // PieceTypePicker
}
