/*
 * Edit panel for a phased-array probe that adds a horizontal strip of the probe's beamsets under
 * the position readouts of the base panel. OnAfterProbeSet hands the probe to the beamset list,
 * and UpdateReadouts repaints it. ShowAddBeamset opens a gallery popup that is built once and
 * reused. A picked key is parsed into a beamset type and passed to AddBeamset, which creates,
 * labels and appends the beamset, then re-lays out the panel, marks the document changed and
 * requests a render. DoLayout widens the panel to fit the list but never below its minimum width.
 */
using System;
using System.Linq;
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
    public class PAProbeEditPanel : ProbeEditPanel
    {
        /// <summary>
        /// Per-type counts of the probe's existing beamsets, used only to number new labels;
        /// AddBeamset recounts them from zero on each call, so their values between calls carry no
        /// meaning.
        /// </summary>
        private int PABeamsetLinearNum = 0;
        private int PABeamsetSectorialNum = 0;
        private int PABeamsetSingleNum = 0;
        private int PABeamsetZonalNum = 0;
        private int PABeamsetReferenceNum = 0;
        private int PABeamsetSpreadNum = 0;
        private int PABeamsetFMCNum = 0;
        /// <summary>
        /// Built on the first ShowAddBeamset call and kept for later calls.
        /// </summary>
        private GalleryDropDown _popupAddBeamset;
        private BeamsetList lstBeamsets;

        public PAProbeEditPanel()
        {
            this.InitializeComponent();
            StaticLocalization.LocalizeControls(this, this.toolTips);
            this.Glyph = Properties.Resources.ProbeTypePA;
            // The HighTemp item is added only when that module flag is set at construction time;
            // each sound-field click creates a fresh visualization object.
            if (Controller.MODULE_HighTemp) this.AddToolDropDownItem(new ToolStripMenuItem("HighTemp", Properties.Resources.HighTemp, new EventHandler(this.mnuShowHighTemp)));
            this.AddToolDropDownItem(new ToolStripMenuItem("Pressure Map", Properties.Resources.SoundFieldSettings, (s, e) => ShowSoundField(this.Probe, new PressureMap())));
            this.AddToolDropDownItem(new ToolStripMenuItem("Wave Animation", Properties.Resources.SoundFieldSettings, (s, e) => ShowSoundField(this.Probe, new WaveAnimation())));
        }

        /// <summary>
        /// The sound field of the current beamset (the first shown on the drawing): each beam's
        /// path, sized by the aperture. Nothing happens when ModuleSoundFieldValid is false.
        /// </summary>
        internal static void ShowSoundField(PAProbe Probe, BeamPathVisualizationBase visualization)
        {
            // Only the first beamset in list order with DisplayOnDrawing set is used.
            PABeamset beamset = Probe.Beamsets.FirstOrDefault(b => b.DisplayOnDrawing);
            if (!Controller.ModuleSoundFieldValid() || beamset == null) return;
            // Each beam's path comes from its last rendered beam tree for the beamset's velocity
            // mode, and every path maps to 0.0; ToDictionary throws if two beams yield equal
            // paths.
            visualization.Setup(Probe, beamset.UsedAperture, beamset.Beams.ToDictionary(b => b.LastRenderedBeamTree.GetBeamNodePathFromBeamset(beamset.VelocityMode), b => 0.0));
            visualization.RequestRender();
        }

        private void mnuShowHighTemp(object Sender, EventArgs EventArgs)
        {
            Controller.AttachHighTempWedge(Probe);
        }

        /// <summary>
        /// Casts the probe held by the base panel; yields null when none is set and throws
        /// InvalidCastException if it is not a PAProbe.
        /// </summary>
        public PAProbe Probe => (PAProbe)_probe;

        protected override void OnAfterProbeSet()
        {
            base.OnAfterProbeSet();
            // Runs after the base handling so the list receives the newly set probe.
            this.lstBeamsets.Probe = this.Probe;
        }

        public override void UpdateReadouts()
        {
            base.UpdateReadouts();
            // Invalidate queues a repaint of the list alongside the base readouts.
            this.lstBeamsets.Invalidate();
        }

        private void InitializeComponent()
        {
            this.lstBeamsets = new ZennoRia.UTObjects.PhasedArray.Beamsets.BeamsetList();
            base.SuspendLayout();
            this.valAngleOffset.BackColor = Color.Transparent;
            this.valAngleOffset.Size = new Size(0x122, 15);
            this.valAngleOffset.TabIndex = 3;
            this.valFrontPosition.BackColor = Color.Transparent;
            this.valFrontPosition.Size = new Size(0x122, 15);
            this.valFrontPosition.TabIndex = 0;
            this.valTopPosition.BackColor = Color.Transparent;
            this.valTopPosition.Size = new Size(0x122, 15);
            this.valTopPosition.TabIndex = 2;
            this.valFrontY.BackColor = Color.Transparent;
            this.valFrontY.Size = new Size(0x122, 15);
            this.valFrontY.TabIndex = 1;
            this.infoTip.Location = new Point(0x116, 3);
            this.lstBeamsets.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lstBeamsets.DisplayMode = ZennoRia.UTObjects.PhasedArray.Beamsets.BeamsetList.BeamsetListDisplayModes.Horizontal;
            this.lstBeamsets.Location = new Point(3, 0x81);
            this.lstBeamsets.Margin = new Padding(2);
            this.lstBeamsets.MaximumSize = new Size(0x7d0, 0x16);
            this.lstBeamsets.Name = "lstBeamsets";
            this.lstBeamsets.Probe = null;
            this.lstBeamsets.Size = new Size(0x122, 0x15);
            this.lstBeamsets.TabIndex = 4;
            this.lstBeamsets.Text = "beamsetListHorizontal1";
            this.toolTips.SetToolTipImage(this.lstBeamsets, null);
            this.BackColor = Color.FromArgb(0xce, 0xd3, 0xf7);
            base.Controls.Add(this.lstBeamsets);
            this.MinimumSize = new Size(0x112, 150);
            base.Name = "PAProbeEditPanel";
            base.Size = new Size(0x129, 0x9a);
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
            // The list lays itself out first so that DisplayWidth is current when read below.
            this.lstBeamsets.DoLayout();
            // Example: DisplayWidth 300 gives 309; if that exceeds the minimum width it becomes
            // the panel width, otherwise the minimum width is used.
            int displayWidth = this.lstBeamsets.DisplayWidth + 9;
            if (displayWidth > this.MinimumSize.Width)
            {
                base.Width = displayWidth;
            }
            else
            {
                base.Width = this.MinimumSize.Width;
            }
        }

        public void AddBeamset(BeamsetTypes BeamsetType)
        {
            // Counts are rebuilt from the probe's current beamsets, so labels follow how many of a
            // type exist now, not the labels already in use.
            PABeamsetLinearNum = 0;
            PABeamsetSectorialNum = 0;
            PABeamsetSingleNum = 0;
            PABeamsetZonalNum = 0;
            PABeamsetReferenceNum = 0;
            PABeamsetSpreadNum = 0;
            PABeamsetFMCNum = 0;
            foreach (PABeamset beamset in Probe.Beamsets) {
                // The else-if chain stops at the first matching type test, so each beamset is
                // counted once.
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
                    // Pre-increment puts the label one past the existing count: with two linear
                    // beamsets present, this yields "Linear Beamset 3".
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

                case BeamsetTypes.FMC:
                    beamsetToAdd = new PABeamsetFMC(Document.SubjectPiece, Probe);
                    beamsetToAdd.Label = string.Format("FMC Beamset {0}", ++PABeamsetFMCNum);
                    break;

                case BeamsetTypes.Reference:
                    beamsetToAdd = new PABeamsetReference(Document.SubjectPiece, Probe);
                    beamsetToAdd.Label = string.Format("Reference Beamset {0}", ++PABeamsetReferenceNum);
                    break;

                case BeamsetTypes.Zonal:
                    // Without the ZONAL module the method returns before anything is added, laid
                    // out or recorded.
                    if (!Controller.ModuleZONALValid()) return;

                    beamsetToAdd = new PABeamsetZonal(Document.SubjectPiece, Probe);
                    beamsetToAdd.Label = string.Format("Zonal Beamset {0}", ++PABeamsetZonalNum);
                    break;

                default:
                    // Any other type value adds a linear beamset and leaves its label as the
                    // constructor set it.
                    beamsetToAdd = new PABeamsetLinear(Document.SubjectPiece, Probe);
                    break;
            }

            // Added before DoLayout so the list measures the new entry when computing the width.
            Probe.Beamsets.Add(beamsetToAdd);
            this.DoLayout();
            this.lstBeamsets.Invalidate();
            // With auto-open on, the properties form opens at the panel's bottom-left corner in
            // screen coordinates; with it off, an undo snapshot is taken at the end, after the
            // probe's calculated properties are updated.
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
                 // Item clicks from the gallery arrive at OnBeamsetClicked.
                 this._popupAddBeamset = GalleryConstructor.BeamsetGallery(new ItemClickedHandler(this.OnBeamsetClicked));
            }
            base.SuspendBoundsCheck();
            // The list's location is in this panel's client coordinates, so PointToScreen on the
            // panel maps it correctly for the popup.
            this._popupAddBeamset.Show(PointToScreen(lstBeamsets.Location));
        }

        private void OnBeamsetClicked(object sender, string key)
        {
            BeamsetTypes result;
            // Keys that do not parse are ignored; TryParse is case-sensitive here and also accepts
            // numeric strings, even ones matching no defined member, which then reach AddBeamset's
            // default case.
            if (Enum.TryParse<BeamsetTypes>(key, out result))
            {
                this.AddBeamset(result);
            }
        }
    }
}
