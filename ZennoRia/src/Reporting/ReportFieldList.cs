using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ZennoRia.Reporting
{
    /// <summary>
    /// Provides an interface for dragging fields from a list
    /// </summary>
    public partial class ReportFieldList : UserControl
    {
        List<string> _lstKeywords = new List<string>();

        /// <summary>
        /// Gets the feedback cursor
        /// </summary>
        public Cursor Feedback; 

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportFieldList"/> class.
        /// </summary>
        public ReportFieldList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears all field definitions
        /// </summary>
        public void Clear()
        {
            this.SuspendLayout();

            flow.Controls.Clear();

            this.ResumeLayout();
        }

        /// <summary>
        /// Adds special fields (e.g. "Preview") that are not related to an object
        /// </summary>
        /// <param name="Fields">The field names</param>
        public void AddSpecialFields(params string[] Fields)
        {
            // Blank entries are skipped by AddField.
            foreach (string Field in Fields)
                AddField(Field);
        }

        /// <summary>
        /// Loads the object fields from the source objects.
        /// </summary>
        /// <param name="ShowPreview">Whether a "Preview" field is added for each object.</param>
        /// <param name="SourceObjects">The source objects.</param>
        public void LoadObjectFields(bool ShowPreview, params object[] SourceObjects)
        {
            flow.SuspendLayout();

            // Each call replaces the whole list, including any special fields added before it.
            flow.Controls.Clear();

            List<string> Names;
            ReportFieldItem Current = null;
            Label Lbl;
            foreach (object SourceObject in SourceObjects)
            {
                Names = new List<string>();

                // Members come from the runtime type, so a derived object lists its own public
                // properties and fields too.
                Type t = SourceObject.GetType();

                // Add a label for each source object
                Lbl = new Label();
                Lbl.Text = t.Name + ":";
                Lbl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
                Lbl.AutoSize = true;
                // A flow break after the heading puts its fields on the next row.
                flow.SetFlowBreak(Lbl, true);
                flow.Controls.Add(Lbl);


                // Get properties
                foreach (PropertyInfo pi in t.GetProperties())
                    Names.Add(pi.Name);

                // Get fields
                foreach (FieldInfo fi in t.GetFields())
                    Names.Add(fi.Name);

                // Sort the MemberName list
                Names.Sort();

                // Add preview as field
                if (ShowPreview)
                    AddField("Preview");

                // Add fields
                foreach (string Name in Names)
                {
                    // Current keeps the last item added so the row break lands after this object's
                    // final field.
                    Current = AddField(Name);
                }

                // Add break
                flow.SetFlowBreak(Current, true);
            }

            // Add a label for the global fields
            Lbl = new Label();
            // The global heading and its fields are always added, even with no source objects.
            Lbl.Text = "Global:";
            Lbl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            Lbl.AutoSize = true;
            flow.SetFlowBreak(Lbl, true);
            flow.Controls.Add(Lbl);

            // Add global names..
            AddField("WorkspaceFileName");
            AddField("DrawingFull");
            AddField("DrawingSide");
            AddField("DrawingViewsSide");
            AddField("DrawingTop");
            AddField("DrawingViewsTop");

            flow.ResumeLayout();
        }

        /// <summary>
        /// Adds the field with the specified name
        /// </summary>
        /// <param name="Name">The field name.</param>
        private ReportFieldItem AddField(string Name)
        {
            // Blank or whitespace-only names add nothing and return null.
            if (Name.Trim().Length > 0)
            {
                ReportFieldItem Field = new ReportFieldItem();
                Field.Text = Name;
                // Drag starts on MouseMove rather than on press, so a field only drags once the
                // left button is held and the pointer moves.
                Field.MouseMove += FieldMouseDown;
                flow.Controls.Add(Field);
                return Field;
            }
            return null;
        }

        /// <summary>
        /// Gets the keywords
        /// </summary>
        public List<string> Keywords
        {
            // Returns the live list, so callers' changes affect this control.
            get { return _lstKeywords; }
        }

        /// <summary>
        /// Handles the MouseMove event of the Field control.  Drags the current field into the report documenter
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void FieldMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Get the current field
                ReportFieldItem Field = (ReportFieldItem)sender;
                
                // Get field name
                string FieldName = Field.Text;

                // Do drag drop
                Field.DoDragDrop(string.Format("[[{0}]]", FieldName), DragDropEffects.Copy);

                // Set cursor
                Feedback = Field.GetCursor();
            }
        }
    }
}
