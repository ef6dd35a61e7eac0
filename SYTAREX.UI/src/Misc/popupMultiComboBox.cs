/*
 * Checkbox panel built from a MultiComboBox's Items, one box per key/label pair. CheckBoxes
 * indexes the boxes by key. Every click calls the picker's UpdateState, which repaints it and
 * raises Changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Misc
{
    public class popupMultiComboBox : System.Windows.Forms.UserControl
    {
        private MultiComboBox _picker;
        private System.ComponentModel.IContainer components = null;

        private Dictionary<string, System.Windows.Forms.CheckBox> _checkBoxes = new Dictionary<string, CheckBox>();

        public popupMultiComboBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// LoadItems and the click handler use _picker. The parameterless constructor leaves it
        /// null, so it only suits the designer.
        /// </summary>
        public popupMultiComboBox(MultiComboBox picker)
        {
            InitializeComponent();
            _picker = picker;
        }

        public Dictionary<string, System.Windows.Forms.CheckBox> CheckBoxes
        {
            get { return _checkBoxes; }
            set { _checkBoxes = value; }
        }

        public void LoadItems()
        {
            this.SuspendLayout();
            // Existing boxes are removed before rebuilding, so calling LoadItems again does not
            // stack duplicates.
            this.Controls.Clear();
            CheckBoxes.Clear();

            // Boxes start 9 pixels down and step 20 each. With three items the panel ends up 9 +
            // 60 = 69 pixels high, though MinimumSize keeps it at least 10.
            int iY = 9;

            foreach (KeyValuePair<string, string> keyPair in _picker.Items)
            {
                CheckBox ch = new System.Windows.Forms.CheckBox();
                ch.AutoSize = true;
                ch.Location = new System.Drawing.Point(9, iY);
                ch.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
                ch.Size = new System.Drawing.Size(84, 18);
                ch.TabIndex = 0;
                ch.Text = keyPair.Value;
                ch.Tag = keyPair.Key;
                ch.UseVisualStyleBackColor = true;
                ch.Click += new System.EventHandler(UpdateParent);
                this.Controls.Add(ch);
                // Keys come from a Dictionary, so Add cannot hit a duplicate here.
                CheckBoxes.Add(keyPair.Key, ch);
                
                iY += 20;
            }
           
            this.Size = new Size(this.Width, iY);
            this.ResumeLayout();
            this.Invalidate();
        }


        private void UpdateParent(object sender, EventArgs e)
        {
            _picker.UpdateState();
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // popupMultiCombo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(6);
            this.MinimumSize = new System.Drawing.Size(153, 10);
            this.Name = "popupMultiComboBox";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Size = new System.Drawing.Size(200, 400);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
