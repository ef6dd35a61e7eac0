/*
 * Side-panel editor for a phased-array probe whose beamset list runs vertically, so the panel
 * grows in height to fit the list while its width stays at the minimum. Sound-field display reuses
 * the static ShowSoundField on PAProbeEditPanel. Beamsets are added through a lazily built gallery
 * popup: a parsed key goes to AddBeamset, which counts existing beamsets by type, labels and
 * appends the new one, and then re-lays out the panel, renders and records the change.
 * OnAfterProbeSet must run before the list can show anything, because that is where the list gets
 * its probe.
 */
using System;
using ZennoRia.Modules.Visualizations;
using ZennoRia.PA;
using ZennoRia.UTObjects.Base;
using ZennoRia.UTObjects.PhasedArray.Beamsets;
using SYTAREX.UI;
using SYTAREX.UI.Plastic.Gallery;
using SYTAREX.UI.Services;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoRia.UTObjects.PhasedArray
{
    public class PAProbeEditSidePanel : ProbeEditPanel
    {
        /// <summary>
        /// Scratch counters reset and refilled on each AddBeamset call; they only feed the numbers
        /// in new labels.
        /// </summary>
        private int PABeamsetLinearNum = 0;
        private int PABeamsetSectorialNum = 0;
        private int PABeamsetSingleNum = 0;
        private int PABeamsetZonalNum = 0;
        private int PABeamsetReferenceNum = 0;
        private int PABeamsetSpreadNum = 0;
        private int PABeamsetFMCNum = 0;
        /// <summary>
        /// Created on first use in ShowAddBeamset and reused afterwards.
        /// </summary>
        private GalleryDropDown _popupAddBeamset;
        private BeamsetList lstBeamsets;

        public PAProbeEditSidePanel()
        {
            this.InitializeComponent();
            StaticLocalization.LocalizeControls(this, this.toolTips);
            this.Glyph = Properties.Resources.ProbeTypePA;
            if (Controller.MODULE_HighTemp) this.AddToolDropDownItem(new ToolStripMenuItem("HighTemp", Properties.Resources.HighTemp, new EventHandler(this.mnuShowHighTemp)));
            // Both sound-field items route through the shared static helper with a new
            // visualization object per click.
            this.AddToolDropDownItem(new ToolStripMenuItem("Pressure Map", Properties.Resources.SoundFieldSettings, (s, e) => PAProbeEditPanel.ShowSoundField(this.Probe, new PressureMap())));
            this.AddToolDropDownItem(new ToolStripMenuItem("Wave Animation", Properties.Resources.SoundFieldSettings, (s, e) => PAProbeEditPanel.ShowSoundField(this.Probe, new WaveAnimation())));
        }

        private void mnuShowHighTemp(object Sender, EventArgs EventArgs)
        {
            Controller.AttachHighTempWedge(Probe);
        }

        public PAProbe Probe => (PAProbe)_probe;

        protected override void OnAfterProbeSet()
        {
            base.OnAfterProbeSet();
            // The list gets the probe only after the base panel has stored it.
            this.lstBeamsets.Probe = this.Probe;
        }

        public override void UpdateReadouts()
        {
            base.UpdateReadouts();
            this.lstBeamsets.Invalidate();
        }

        private void InitializeComponent()
        {
            this.lstBeamsets = new ZennoRia.UTObjects.PhasedArray.Beamsets.BeamsetList();
            base.SuspendLayout();
            this.valAngleOffset.BackColor = Color.Transparent;
            this.valAngleOffset.Size = new Size(0x156, 15);
            this.valAngleOffset.TabIndex = 3;
            this.valFrontPosition.BackColor = Color.Transparent;
            this.valFrontPosition.Size = new Size(0x156, 15);
            this.valFrontPosition.TabIndex = 0;
            this.valTopPosition.BackColor = Color.Transparent;
            this.valTopPosition.Size = new Size(0x156, 15);
            this.valTopPosition.TabIndex = 2;
            this.valFrontY.BackColor = Color.Transparent;
            this.valFrontY.Size = new Size(0x156, 15);
            this.valFrontY.TabIndex = 1;
            this.infoTip.Location = new Point(0x14e, 3);
            this.lstBeamsets.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lstBeamsets.DisplayMode = ZennoRia.UTObjects.PhasedArray.Beamsets.BeamsetList.BeamsetListDisplayModes.Vertical;
            this.lstBeamsets.Location = new Point(3, 0x81);
            this.lstBeamsets.Margin = new Padding(2);
            this.lstBeamsets.Name = "lstBeamsets";
            this.lstBeamsets.Probe = null;
            this.lstBeamsets.Size = new Size(0x156, 0x15);
            this.lstBeamsets.TabIndex = 4;
            this.lstBeamsets.Text = "beamsetListHorizontal1";
            this.toolTips.SetToolTipImage(this.lstBeamsets, null);
            this.BackColor = Color.FromArgb(0xce, 0xd3, 0xf7);
            base.Controls.Add(this.lstBeamsets);
            this.MinimumSize = new Size(0x112, 150);
            base.Name = "PAProbeEditSidePanel";
            base.Size = new Size(0x161, 0x9a);
            this.toolTips.SetToolTipImage(this, null);
            base.Controls.SetChildIndex(this.infoTip, 0);
            base.Controls.SetChildIndex(this.lstBeamsets, 0);
            base.Controls.SetChildIndex(this.valAngleOffset, 0);
            base.Controls.SetChildIndex(this.valTopPosition, 0);
            base.Controls.SetChildIndex(this.valFrontY, 0);
            base.Controls.SetChildIndex(this.valFrontPosition, 0);
            base.ResumeLayout(false);
        }

        public override void DoLayout()
        {
            // The list is laid out first so DisplayHeight is up to date.
            this.lstBeamsets.DoLayout();
            // The list is sized to its measured height so that all entries are visible.
            this.lstBeamsets.Height = this.lstBeamsets.DisplayHeight;
            // Example: a list Top of 10 and a DisplayHeight of 100 give a panel height of 114.
            int height = (this.lstBeamsets.DisplayHeight + this.lstBeamsets.Top) + 4;
            // Setting both bounds to the same height fixes the panel's height; the width bound
            // keeps the current minimum width.
            this.MaximumSize = this.MinimumSize = new Size(this.MinimumSize.Width, height);
            Size size = base.Size;
            // Size is set after the bounds so that the new height falls within them.
            base.Size = new Size(size.Width, height);
        }

        public void AddBeamset(BeamsetTypes BeamsetType)
        {
            // Counting restarts from zero so the labels reflect the beamsets present right now.
            PABeamsetLinearNum = 0;
            PABeamsetSectorialNum = 0;
            PABeamsetSingleNum = 0;
            PABeamsetZonalNum = 0;
            PABeamsetReferenceNum = 0;
            PABeamsetSpreadNum = 0;
            PABeamsetFMCNum = 0;
            foreach(PABeamset beamset in Probe.Beamsets)
            {
                // The first matching type test wins, so each beamset is counted at most once.
                if (beamset is PABeamsetLinear) PABeamsetLinearNum++;
                else if (beamset is PABeamsetSectorial) PABeamsetSectorialNum++;
                else if (beamset is PABeamsetSingle) PABeamsetSingleNum++;
                else if (beamset is PABeamsetZonal) PABeamsetZonalNum++;
                else if (beamset is PABeamsetReference) PABeamsetReferenceNum++;
                else if (beamset is PABeamsetSpread) PABeamsetSpreadNum++;
                else if (beamset is PABeamsetFMC) PABeamsetFMCNum++;
            }

            PABeamset beamsetToAdd = null;
            switch (BeamsetType)
            {
                case BeamsetTypes.Linear:
                    beamsetToAdd = new PABeamsetLinear(Document.SubjectPiece, Probe);
                    // With one linear beamset present, the pre-increment gives "Linear Beamset 2".
                    beamsetToAdd.Label = string.Format("Linear Beamset {0}", ++PABeamsetLinearNum);
                    break;

                case BeamsetTypes.Sectorial:
                    beamsetToAdd = new PABeamsetSectorial(Document.SubjectPiece, Probe);
                    beamsetToAdd.Label = string.Format("Sectorial Beamset {0}", ++PABeamsetSectorialNum);
                    break;

                case BeamsetTypes.Single:
                    beamsetToAdd = new PABeamsetSingle(Document.SubjectPiece, Probe);
                    beamsetToAdd.Label = string.Format("Single Beamset {0}", ++PABeamsetSingleNum);
                    break;

                case BeamsetTypes.Spread:
                    beamsetToAdd = new PABeamsetSpread(Document.SubjectPiece, Probe);
                    beamsetToAdd.Label = string.Format("Spread Beamset {0}", ++PABeamsetSpreadNum);
                    break;

                case BeamsetTypes.Reference:
                    beamsetToAdd = new PABeamsetReference(Document.SubjectPiece, Probe);
                    beamsetToAdd.Label = string.Format("Reference Beamset {0}", ++PABeamsetReferenceNum);
                    break;

                case BeamsetTypes.FMC:
                    beamsetToAdd = new PABeamsetFMC(Document.SubjectPiece, Probe);
                    beamsetToAdd.Label = string.Format("FMC Beamset {0}", ++PABeamsetFMCNum);
                    break;

                case BeamsetTypes.Zonal:
                    // A missing ZONAL module ends the method with nothing changed.
                    if (!Controller.ModuleZONALValid()) return;

                    beamsetToAdd = new PABeamsetZonal(Document.SubjectPiece, Probe);
                    beamsetToAdd.Label = string.Format("Zonal Beamset {0}", ++PABeamsetZonalNum);
                    break;

                default:
                    // Unlisted type values fall back to a linear beamset with the label its
                    // constructor set.
                    beamsetToAdd = new PABeamsetLinear(Document.SubjectPiece, Probe);
                    break;
            }

            // Appended before DoLayout so the new entry counts toward the measured height.
            Probe.Beamsets.Add(beamsetToAdd);
            this.DoLayout();
            this.lstBeamsets.Invalidate();
            // The properties form opens just below the panel's bottom-left corner; the undo
            // snapshot at the end is taken only when this form is not auto-opened.
            if (Controller.Options.AutoOpenNewBeamsetParameterForms) 
                beamsetToAdd.ShowProperties(this.PointToScreen(new Point(0, base.Height)));
            this.LayoutProbeBoxes();
            base.ClosePopover();
            Document.Changed = true;
            Controller.RequestRender();
            Probe.UpdateCalculatedProperties();
            if (!Controller.Options.AutoOpenNewBeamsetParameterForms)
                Controller.UndoSnapshot(string.Format("Edits to Beamset \"{0}\" Parameters", beamsetToAdd.Label));
        }

        public void ShowAddBeamset()
        {
            if (this._popupAddBeamset == null)
            {
                 // The handler passed here receives the key of the clicked gallery item.
                 this._popupAddBeamset = GalleryConstructor.BeamsetGallery(new ItemClickedHandler(this.OnBeamsetClicked));
            }
            base.SuspendBoundsCheck();
            // The popup opens at the list's top-left corner converted to screen coordinates.
            this._popupAddBeamset.Show(PointToScreen(lstBeamsets.Location));
        }

        private void OnBeamsetClicked(object sender, string key)
        {
            BeamsetTypes result;
            // Keys that fail to parse add nothing; numeric keys outside the defined members fall
            // through to the default case.
            if (Enum.TryParse<BeamsetTypes>(key, out result))
            {
                this.AddBeamset(result);
            }
        }
    }
}
