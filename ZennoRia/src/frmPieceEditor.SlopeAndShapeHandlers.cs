/*
 * Event handlers for a piece editor form. They copy control values into Document.SubjectPiece and
 * then ask the Controller to re-render, broadcast calculated properties or broadcast a parameter
 * change. Slope edits write the corner picked by _SlopeEditMode, then pass its values around the
 * four corners across any linked edges. The link buttons flip an edge's link flag, copy one corner
 * across that edge, refresh the slope controls and rerun SlopeChanged. The T-bevel handlers mirror
 * left and right values while the lock is checked, and the mouse handlers show dimension overlays
 * only while a button is held.
 */
namespace ZennoRia
{
    using System;
    using System.Windows.Forms;
    using ZennoRia;
    using SYTAREX.UI;

    public partial class frmPieceEditor : TransparentMoveForm
    {
        /// <summary>
        /// The corners form a ring TopLeft, TopRight, BottomRight, BottomLeft, joined by the Top,
        /// Right, Bottom and Left edges. After the edited corner takes the offset, width and height
        /// from the three controls, its values go along both directions of the ring. Each direction
        /// stops at the first unlinked edge. For example, editing TopLeft with Top and Right linked
        /// and Bottom unlinked reaches TopRight and then BottomRight, while BottomLeft follows only
        /// if Left is linked. If no mode matches, no corner is written, but the refresh at the end
        /// still runs.
        /// </summary>
        private void SlopeChanged(object sender, EventArgs e)
        {
            //---set the new properties--//
            if (_SlopeEditMode == SlopeEditModes.TopLeft)
            {
                Document.SubjectPiece.SlopeTopLeftOffset = valSlopeOffset.Value;
                Document.SubjectPiece.SlopeTopLeftWidth = valSlopeWidth.Value;
                Document.SubjectPiece.SlopeTopLeftHeight = valSlopeHeight.Value;

                // Clockwise walk from TopLeft: across Top to TopRight, then Right to BottomRight,
                // then Bottom to BottomLeft. The nesting makes each step depend on the edge before
                // it.
                if (Document.SubjectPiece.SlopeLinkTop)
                {
                    CopyTopRightFromTopLeft();
                    if (Document.SubjectPiece.SlopeLinkRight)
                    {
                        CopyBottomRightFromTopRight();
                        if (Document.SubjectPiece.SlopeLinkBottom) CopyBottomLeftFromBottomRight();
                    }
                }

                // Counter-clockwise walk from TopLeft: across Left to BottomLeft, then Bottom to
                // BottomRight, then Right to TopRight. When every edge is linked, both walks reach
                // all three other corners, each starting from the same source values.
                if (Document.SubjectPiece.SlopeLinkLeft)
                {
                    CopyBottomLeftFromTopLeft();
                    if (Document.SubjectPiece.SlopeLinkBottom)
                    {
                        CopyBottomRightFromBottomLeft();
                        if (Document.SubjectPiece.SlopeLinkRight) CopyTopRightFromBottomRight();
                    }
                }
            }
            else if (_SlopeEditMode == SlopeEditModes.TopRight)
            {
                Document.SubjectPiece.SlopeTopRightOffset = valSlopeOffset.Value;
                Document.SubjectPiece.SlopeTopRightWidth = valSlopeWidth.Value;
                Document.SubjectPiece.SlopeTopRightHeight = valSlopeHeight.Value;

                if (Document.SubjectPiece.SlopeLinkTop)
                {
                    CopyTopLeftFromTopRight();
                    if (Document.SubjectPiece.SlopeLinkLeft)
                    {
                        CopyBottomLeftFromTopLeft();
                        if (Document.SubjectPiece.SlopeLinkBottom) CopyBottomRightFromBottomLeft();
                    }
                }

                if (Document.SubjectPiece.SlopeLinkRight)
                {
                    CopyBottomRightFromTopRight();
                    if (Document.SubjectPiece.SlopeLinkBottom)
                    {
                        CopyBottomLeftFromBottomRight();
                        if (Document.SubjectPiece.SlopeLinkLeft) CopyTopLeftFromBottomLeft();
                    }
                }
            }
            else if (_SlopeEditMode == SlopeEditModes.BottomLeft)
            {
                Document.SubjectPiece.SlopeBottomLeftOffset = valSlopeOffset.Value;
                Document.SubjectPiece.SlopeBottomLeftWidth = valSlopeWidth.Value;
                Document.SubjectPiece.SlopeBottomLeftHeight = valSlopeHeight.Value;

                if (Document.SubjectPiece.SlopeLinkBottom)
                {
                    CopyBottomRightFromBottomLeft();
                    if (Document.SubjectPiece.SlopeLinkRight)
                    {
                        CopyTopRightFromBottomRight();
                        if (Document.SubjectPiece.SlopeLinkTop) CopyTopLeftFromTopRight();
                    }
                }

                if (Document.SubjectPiece.SlopeLinkLeft)
                {
                    CopyTopLeftFromBottomLeft();
                    if (Document.SubjectPiece.SlopeLinkTop)
                    {
                        CopyTopRightFromTopLeft();
                        if (Document.SubjectPiece.SlopeLinkRight) CopyBottomRightFromTopRight();
                    }
                }
            }
            else if (_SlopeEditMode == SlopeEditModes.BottomRight)
            {
                Document.SubjectPiece.SlopeBottomRightOffset = valSlopeOffset.Value;
                Document.SubjectPiece.SlopeBottomRightWidth = valSlopeWidth.Value;
                Document.SubjectPiece.SlopeBottomRightHeight = valSlopeHeight.Value;

                if (Document.SubjectPiece.SlopeLinkBottom)
                {
                    CopyBottomLeftFromBottomRight();
                    if (Document.SubjectPiece.SlopeLinkLeft)
                    {
                        CopyTopLeftFromBottomLeft();
                        if (Document.SubjectPiece.SlopeLinkTop) CopyTopRightFromTopLeft();
                    }
                }

                if (Document.SubjectPiece.SlopeLinkRight)
                {
                    CopyTopRightFromBottomRight();
                    if (Document.SubjectPiece.SlopeLinkTop)
                    {
                        CopyTopLeftFromTopRight();
                        if (Document.SubjectPiece.SlopeLinkLeft) CopyBottomLeftFromTopLeft();
                    }
                }
            }

            // Runs for every mode, including calls from the link buttons. Readouts, the rendered
            // view and any calculated properties that depend on the slopes all stay in step with
            // the piece.
            UpdateReadouts();
            Controller.RequestRender();
            Controller.BroadcastUpdateCalculatedProperties();
        }

        /// <summary>
        /// The copy runs whether the link was just turned on or off. Its direction follows the
        /// corner edit buttons: TopRight is the source only when its button is checked, and TopLeft
        /// otherwise. SlopeChanged then writes the control values back into the edited corner and
        /// spreads them again under the new link flags.
        /// </summary>
        private void cmdLinkSlopeTop_Click(object sender, EventArgs e)
        {
            Document.SubjectPiece.SlopeLinkTop = !Document.SubjectPiece.SlopeLinkTop;
            if (cmdSlopeEditTopRight.Checked) CopyTopLeftFromTopRight();
            else CopyTopRightFromTopLeft();
            UpdateSlopeState();
            SlopeChanged(sender, e);
        }

        private void cmdLinkSlopeRight_Click(object sender, EventArgs e)
        {
            Document.SubjectPiece.SlopeLinkRight = !Document.SubjectPiece.SlopeLinkRight;
            // For the right edge, BottomRight is the source when its edit button is checked, and
            // TopRight otherwise.
            if (cmdSlopeEditBottomRight.Checked) CopyTopRightFromBottomRight();
            else CopyBottomRightFromTopRight();
            UpdateSlopeState();
            SlopeChanged(sender, e);
        }

        private void cmdLinkSlopeBottom_Click(object sender, EventArgs e)
        {
            Document.SubjectPiece.SlopeLinkBottom = !Document.SubjectPiece.SlopeLinkBottom;
            // The bottom edge also checks the BottomRight edit button: BottomRight is the source
            // when it is checked, and BottomLeft otherwise.
            if (cmdSlopeEditBottomRight.Checked) CopyBottomLeftFromBottomRight();
            else CopyBottomRightFromBottomLeft();
            UpdateSlopeState();
            SlopeChanged(sender, e);
        }

        private void cmdLinkSlopeLeft_Click(object sender, EventArgs e)
        {
            Document.SubjectPiece.SlopeLinkLeft = !Document.SubjectPiece.SlopeLinkLeft;
            // For the left edge, BottomLeft is the source when its edit button is checked, and
            // TopLeft otherwise.
            if (cmdSlopeEditBottomLeft.Checked) CopyTopLeftFromBottomLeft();
            else CopyBottomLeftFromTopLeft();
            UpdateSlopeState();
            SlopeChanged(sender, e);
        }

        private void cmdPieceThickness_Click(object sender, EventArgs e)
        {
            // Passes the button's current Checked state to the view without changing the piece.
            Controller.View.ShowPieceDimensions = cmdPieceThickness.Checked;
        }

        private void cmdPieceIndexOffset_Click(object sender, EventArgs e)
        {
            // Like the thickness toggle, this changes only a view setting and not the piece.
            Controller.View.ShowPieceIndexOffset = cmdPieceIndexOffset.Checked;
        }

        private void SlopeMouseDown(object sender, MouseEventArgs e)
        {
            // The slope dimensions show only between mouse down and mouse up on the slope
            // controls. Each change asks for a render so the overlay appears or disappears at
            // once.
            Document.SubjectPiece.ShowSlopeDims = true;
            Controller.RequestRender();
        }

        private void SlopeMouseUp(object sender, MouseEventArgs e)
        {
            Document.SubjectPiece.ShowSlopeDims = false;
            Controller.RequestRender();
        }

        private void modePlate_Click(object sender, EventArgs e)
        {
            // The mode buttons only tell the view which piece type to use. Each one differs only
            // in the enum value it passes.
            Controller.View.SetPieceMode(PieceTypeEnum.Plate);
        }

        private void modeAxial_Click(object sender, EventArgs e)
        {
            Controller.View.SetPieceMode(PieceTypeEnum.Axial);
        }

        private void modeCircumferential_Click(object sender, EventArgs e)
        {
            Controller.View.SetPieceMode(PieceTypeEnum.Circumferential);
        }

        private void modeCustom_Click(object sender, EventArgs e)
        {
            Controller.View.SetPieceMode(PieceTypeEnum.Custom);
        }

        private void modeT_Click(object sender, EventArgs e)
        {
            Controller.View.SetPieceMode(PieceTypeEnum.T);
        }

        private void BackerBarChanged(object sender, EventArgs e)
        {
            // All three backer bar values are written together, whichever control raised the
            // event. This handler broadcasts a parameter change instead of only requesting a
            // render.
            Document.SubjectPiece.BackerBarShow = chkBackerBar.Checked;
            Document.SubjectPiece.BackerBarWidth = valBackerWidth.Value;
            Document.SubjectPiece.BackerBarThickness = valBackerThickness.Value;
            Controller.BroadcastPieceParameterChanged();
        }

        public void UpdateView()
        {
            // Public entry point that refreshes the form's controls from the model.
            CopyModelToView();
        }

        private void chkSlopes_CheckedChanged(object sender, EventArgs e)
        {
            // Shows or hides the slopes in the render without changing any slope values.
            Document.SubjectPiece.SlopesShow = chkSlopes.Checked;
            Controller.RequestRender();
        }

        private void BackingMouseDown(object sender, MouseEventArgs e)
        {
            // Same press-and-hold pattern as the slope dimensions, for the backing dimensions.
            Document.SubjectPiece.ShowBackingDims = true;
            Controller.RequestRender();
        }

        private void BackingMouseUp(object sender, MouseEventArgs e)
        {
            Document.SubjectPiece.ShowBackingDims = false;
            Controller.RequestRender();
        }

        private void valTBevelLeftHeight_Changed(object sender, EventArgs e)
        {
            // While the lock is checked, a left-side edit is copied into the matching right-side
            // control. The right-side handlers do the reverse, so either side keeps the pair
            // equal. TriggerUpdate runs whether the lock is on or off.
            if (chkBevelLock.Checked)
            {
                valTBevelRightHeight.Value = valTBevelLeftHeight.Value;
            }

            TriggerUpdate(sender, e);
        }

        private void valTBevelLeftAngle_Changed(object sender, EventArgs e)
        {
            // Same locked mirroring as the height, for the bevel angle.
            if (chkBevelLock.Checked)
            {
                valTBevelRightAngle.Value = valTBevelLeftAngle.Value;
            }

            TriggerUpdate(sender, e);
        }

        private void valTBevelLeftCap_Changed(object sender, EventArgs e)
        {
            // Same locked mirroring, for the bevel cap.
            if (chkBevelLock.Checked)
            {
                valTBevelRightCap.Value = valTBevelLeftCap.Value;
            }

            TriggerUpdate(sender, e);
        }

        private void valTBevelRightHeight_Changed(object sender, EventArgs e)
        {
            // Right-to-left counterpart of the left height handler.
            if (chkBevelLock.Checked)
            {
                valTBevelLeftHeight.Value = valTBevelRightHeight.Value;
            }

            TriggerUpdate(sender, e);
        }

        private void valTBevelRightAngle_Changed(object sender, EventArgs e)
        {
            // Right-to-left counterpart of the left angle handler.
            if (chkBevelLock.Checked)
            {
                valTBevelLeftAngle.Value = valTBevelRightAngle.Value;
            }

            TriggerUpdate(sender, e);
        }

        private void valTBevelRightCap_Changed(object sender, EventArgs e)
        {
            // Right-to-left counterpart of the left cap handler.
            if (chkBevelLock.Checked)
            {
                valTBevelLeftCap.Value = valTBevelRightCap.Value;
            }

            TriggerUpdate(sender, e);
        }

        private void chkBevelLock_Click(object sender, EventArgs e)
        {
            // The click flips the lock state itself and then triggers an update. The bevel values
            // are copied across only when one of them is next changed.
            chkBevelLock.Checked = !chkBevelLock.Checked;
            TriggerUpdate(sender, e);
        }

        private void cmdTPlateLeft_Click(object sender, EventArgs e)
        {
            // The three T-plate position buttons act as a radio group. Each click checks its own
            // button and clears the other two, so exactly one stays checked.
            cmdTPlateLeft.Checked = true;
            cmdTPlateCenter.Checked = false;
            cmdTPlateRight.Checked = false;

            TriggerUpdate(sender, e);
        }

        private void cmdTPlateCenter_Click(object sender, EventArgs e)
        {
            // Center position in the same exclusive group.
            cmdTPlateLeft.Checked = false;
            cmdTPlateCenter.Checked = true;
            cmdTPlateRight.Checked = false;

            TriggerUpdate(sender, e);
        }

        private void cmdTPlateRight_Click(object sender, EventArgs e)
        {
            // Right position in the same exclusive group.
            cmdTPlateLeft.Checked = false;
            cmdTPlateCenter.Checked = false;
            cmdTPlateRight.Checked = true;

            TriggerUpdate(sender, e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose and only if it
            // exists. The base class still gets its own dispose call in every case.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
