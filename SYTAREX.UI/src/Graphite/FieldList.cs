/*
 * Lists field names as draggable tiles in a flow panel, grouped under bold headings, one heading
 * per source object. LoadObjectFields rebuilds the panel from the public properties and public
 * fields of each object's type. AddField creates each tile and hooks its mouse-move handler. When
 * the pointer moves over a tile with the left button held, FieldMouseDown starts a copy drag. The
 * drag data is the tile's text, optionally wrapped in braces and then quotes, and a cursor image
 * of the tile is stored in Feedback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Drawing2D;
namespace SYTAREX.UI.Graphite
{
    public class FieldList : System.Windows.Forms.FlowLayoutPanel
    {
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
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ReportFieldSource
            // 
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region Fields

        private System.ComponentModel.IContainer components =null;
        /// <summary>
        /// Assigned by FieldMouseDown with a new cursor drawn from the tile that was dragged.
        /// </summary>
        public System.Windows.Forms.Cursor Feedback;
        private List<string> _lstKeywords = new List<string>();
        private bool _dropFieldsBracketed = true;
        private bool _dropFieldsQuoted = false;

        #endregion
        #region Constructor

        public FieldList()
        {
            InitializeComponent();
        }
        #endregion

        #region Public
        /// <summary>
        /// Removes all headings and tiles, with layout suspended so the panel lays out once rather
        /// than once per removed control.
        /// </summary>
        public void Clear()
        {
            this.SuspendLayout();
            this.Controls.Clear();
            this.ResumeLayout();
        }
        /// <summary>
        /// Names that are empty or only whitespace are skipped by AddField, so they add no tile.
        /// </summary>
        public void AddSpecialFields(params string[] Fields)
        {
            foreach (string Field in Fields)
            {
                AddField(Field);
            }
        }
        /// <summary>
        /// Replaces everything in the panel. Each element of SourceObjects must be non-null,
        /// because its runtime type is read. For each object, a heading line is followed by an
        /// optional Preview tile and then the member names.
        /// </summary>
        public void LoadObjectFields(bool ShowPreview, params object[] SourceObjects)
        {
            this.SuspendLayout();
            this.Controls.Clear();
            List<string> lstNames;
            FieldListItem rfi = null;
            Label rLabel;
            foreach (object ob in SourceObjects)
            {

                lstNames = new List<string>();
                Type ot = ob.GetType();
                rLabel = new Label();
                rLabel.Text = ot.Name + ":";
                rLabel.Font = new Font("Tahoma", 10, FontStyle.Bold);
                rLabel.AutoSize = true;
                this.SetFlowBreak(rLabel, true);
                this.Controls.Add(rLabel);

                foreach (PropertyInfo pif in ot.GetProperties())
                    lstNames.Add(pif.Name); 
                foreach (FieldInfo pif in ot.GetFields())
                    lstNames.Add(pif.Name);

                // Properties and fields are merged before sorting, so they appear interleaved in
                // one alphabetical run.
                lstNames.Sort();

                // Preview is added before the sorted names, so it is the first tile under the
                // heading.
                if (ShowPreview)
                    rfi = AddField("Preview");

                foreach (string Name in lstNames)
                {
                    rfi = AddField(Name);
                }

                // The flow break after the last tile makes the next heading start on a fresh line.
                if (rfi != null)
                    this.SetFlowBreak(rfi, true);
            }
            // A Global heading is appended after all object groups; this method puts no tiles
            // under it, and AddField or AddSpecialFields can add them afterwards.
            rLabel = new Label();
            rLabel.Text = "Global:";
            rLabel.Font = new Font("Tahoma", 10, FontStyle.Bold);
            rLabel.AutoSize = true;
            this.SetFlowBreak(rLabel, true);
            this.Controls.Add(rLabel);
            this.ResumeLayout();
        }

        /// <summary>
        /// Returns the new tile, or null when the name is empty or only whitespace. A non-blank
        /// name is kept untrimmed as the tile text.
        /// </summary>
        public FieldListItem AddField(string Name)
        {
            if (Name.Trim().Length > 0)
            {

                FieldListItem result = new FieldListItem();
                result.Text = Name;
                // Attached to MouseMove, so FieldMouseDown runs on each pointer move over the tile
                // and starts a drag only when the left button is held.
                result.MouseMove += new MouseEventHandler(FieldMouseDown);
                this.Controls.Add(result);
                return result;
            }
            else
                return null;
        }
        #endregion


        #region Properties

        /// <summary>
        /// Returns the live list, so callers add or remove keywords on it directly.
        /// </summary>
        public List<string> Keywords
        {
            get { return _lstKeywords; }
        }

        public bool DropFieldsBracketed
        {
            get
            {
                return _dropFieldsBracketed;
            }
            set
            {
                _dropFieldsBracketed = value;
            }
        }

        public bool DropFieldsQuoted
        {
            get
            {
                return _dropFieldsQuoted;
            }
            set
            {
                _dropFieldsQuoted = value;
            }
        }
        #endregion

        // INTERNAL
        private void FieldMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button== MouseButtons.Left)
            {
                FieldListItem rfi = (FieldListItem ) sender;
                string result = rfi.Text;
                // Bracketing is applied before quoting: with both options on, Name becomes {Name}
                // and then "{Name}".
                if (_dropFieldsBracketed)
                {
                    result = string.Format("{{{0}}}",result );
                }
                if (_dropFieldsQuoted)
                {
                    result = string.Format("\"{0}\"", result);
                }
                // DoDragDrop blocks until the drop completes or is cancelled, so Feedback is
                // assigned only after that.
                rfi.DoDragDrop(result,DragDropEffects.Copy);
                Feedback = rfi.GetCursor();
            }
        }
        /// <summary>
        /// Refresh forces an immediate repaint of the panel and its tiles after each size change.
        /// </summary>
        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            this.Refresh();
        }
        /// <summary>
        /// Refresh forces an immediate repaint after each scroll step.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            this.Refresh();
        }
    }
}
