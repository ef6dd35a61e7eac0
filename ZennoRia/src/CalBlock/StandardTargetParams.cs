/*
 * Edits one StandardTarget from a collapsible toolbar panel. Setting Target copies the model into
 * the controls, and each control's change handler writes its value straight back into that same
 * target, then asks Controller to re-render. Delete, move and clone are passed to the parent form,
 * and only when it is a frmStandardCalBlockDesigner. Renaming swaps the label for a text box.
 * Enter or leaving the box commits the new name, and Escape restores the old one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Popups;
using SYTAREX.UI.Plastic;

using ZennoRia.Controls.Misc_IU;
using ZennoRia.UTObjects.CalBlock.UI;
using SYTAREX.UI;

namespace ZennoRia.CalBlock {
    [System.ComponentModel.Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    public partial class StandardTargetParams : SYTAREX.UI.Graphite.GroupBox {
        public event SimpleEventHandler CloseClicked;

        public StandardTargetParams() {
            InitializeComponent();
        }

       /// <summary>
       /// Shared model for every handler below. They use it without a null check, so Target must be
       /// set before the user can interact with the panel.
       /// </summary>
       protected internal StandardTarget _target;
        public StandardTarget Target {
            get {
                return _target;
            }
            set {
                _target = value;
                CopyModelToUI();
            }
        }

        /// <summary>
        /// Virtual so that derived panels can copy extra fields. This base version fills only the
        /// anchor corner, face, visibility and name.
        /// </summary>
        protected internal virtual void CopyModelToUI() {
            Anchor.AnchorCorner = _target.Anchor;
            TargetFace.TargetFace = _target.TargetFace;
            cmdVisible.Checked = _target.Visible;
            label.Text = _target.Name;
        }
        
        #region ui helpers
        /// <summary>
        /// Fills the background, then draws a white top edge and a dark gray bottom edge. The
        /// bottom line is drawn at Height - 1 so that it lands inside the control.
        /// </summary>
        protected override void OnPaint( System.Windows.Forms.PaintEventArgs e) {
            e.Graphics.FillRectangle( new SolidBrush( this.BackColor), ClientRectangle);
            e.Graphics.DrawLine( Pens.White, 0, 0, Width, 0);
            e.Graphics.DrawLine( Pens.DarkGray, 0, Height - 1, Width, Height - 1);

        }

        public event SimpleEventHandler ParameterChanged;
        /// <summary>
        /// Resizes only when GetHeight differs from the current height, which avoids needless
        /// layout passes. Listeners are then notified with this panel as the sender.
        /// </summary>
        protected void RaiseParameterChanged( object sender, EventArgs e) {
            int h = GetHeight();
            if ( Height != h) {
                SuspendLayout();
                Height = h;
                ResumeLayout();
                Invalidate();
            }
            if ( ParameterChanged != null) ParameterChanged( this);
        }

        /// <summary>
        /// Base height of 21. Derived panels override this so that RaiseParameterChanged can grow
        /// or shrink them.
        /// </summary>
        protected virtual int GetHeight() {
            return 21;
        }
        #endregion

        #region ui events
        /// <summary>
        /// Also reached from the Rename menu item. The box takes the label's width with a floor of
        /// 100, so a 55-pixel label gives a 100-pixel box.
        /// </summary>
        private void label_DoubleClick(object sender, EventArgs e) {
            txtRename.Width = label.Width;
            txtRename.Text = label.Text;
            if ( txtRename.Width < 100) txtRename.Width = 100;
            
            label.Visible = false;
            txtRename.Visible = true;
            txtRename.SelectAll();
            txtRename.Focus();
        }

        /// <summary>
        /// Losing focus commits the name exactly as Enter does.
        /// </summary>
        private void txtRename_Leave( object sender, EventArgs e) {
            label.Text = txtRename.Text;
            _target.Name = label.Text;
            HideLabelEdit();
        }

        private void txtRename_KeyDown(object sender, KeyEventArgs e) {
            if ( e.KeyCode == Keys.Return) {
                // Handled keeps the key from being processed further once the edit is committed.
                e.Handled = true;
                label.Text = txtRename.Text;
                _target.Name = label.Text;
                HideLabelEdit();
            } else if ( e.KeyCode == Keys.Escape) {
                e.Handled = true;
                txtRename.Text = label.Text;
                HideLabelEdit();
            } 
        }

        private void HideLabelEdit() {
            label.Visible = true;
            txtRename.Visible = false;
        }

        /// <summary>
        /// Swaps the icon so that it matches the new Collapsed state.
        /// </summary>
        private void cmdCollapse_Click(object sender, EventArgs e) {
            Collapsed = !Collapsed;
            cmdCollapse.Image = Collapsed ? Properties.Resources.GroupCollapsed : Properties.Resources.GroupExpanded;
           
        }

        private void anchorMode_Changed( object Sender) {
        }

        /// <summary>
        /// Copies the chosen corner into the model, then re-renders.
        /// </summary>
        private void targetAnchor1_Changed( object Sender) {
            _target.Anchor = Anchor.AnchorCorner;
            Controller.RequestRender();
        }
        
        /// <summary>
        /// Reached from both the Delete menu item and cmdClose. It passes the panel itself, while
        /// the move and clone handlers pass the target. Nothing happens under any other parent
        /// form.
        /// </summary>
        private void cmdDelete_Click(object sender, EventArgs e) {
            if ( ParentForm is frmStandardCalBlockDesigner) {
                (ParentForm as frmStandardCalBlockDesigner).RemoveTarget( this);
            }
        }

        private void TargetFace_Changed( object Sender) {
            _target.TargetFace = TargetFace.TargetFace;

            // Readouts are refreshed before the render request so that both reflect the new face.
            UpdateReadouts();
            Controller.RequestRender();
        }

        private void cmdVisible_Click(object sender, EventArgs e) {
            _target.Visible = cmdVisible.Checked;
            Controller.RequestRender();
        }

        private void cmdMoveUp_Click(object sender, EventArgs e) {
            if ( ParentForm is frmStandardCalBlockDesigner) {
                (ParentForm as frmStandardCalBlockDesigner).MoveTargetUp( Target);
            }
        }

        private void cmdMoveDown_Click(object sender, EventArgs e) {
            if ( ParentForm is frmStandardCalBlockDesigner) {
                (ParentForm as frmStandardCalBlockDesigner).MoveTargetDown( Target);
            }
        }

        public bool MoveUpEnabled {
            get {
                return cmdMoveUp.Enabled;
            }
            set {
                cmdMoveUp.Enabled = value;
            }
        }

        public bool MoveDownEnabled {
            get {
                return cmdMoveDown.Enabled;
            }
            set {
                cmdMoveDown.Enabled = value;
            }
        }
        /// <summary>
        /// Sets the target's highlight flag while the pointer is over the toolbar, so the render
        /// can mark it. MouseLeave clears the flag.
        /// </summary>
        private void toolbar_MouseEnter(object sender, EventArgs e) {
            base.OnMouseEnter(e);
            _target._hilight = true;
            Controller.RequestRender();
        }

        private void toolbar_MouseLeave(object sender, EventArgs e) {
            base.OnMouseLeave(e);
            _target._hilight = false;
            Controller.RequestRender();
        }
        #endregion

        private void mnuClone_Click(object sender, EventArgs e) {
            if ( ParentForm is frmStandardCalBlockDesigner) {
                (ParentForm as frmStandardCalBlockDesigner).Clone(Target);
            } 
        }


    }
}
