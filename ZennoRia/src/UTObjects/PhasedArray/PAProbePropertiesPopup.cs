/*
 * Popup content for editing a phased-array probe and adding beamsets to it. Assigning Probe binds
 * the beamset list and counts the probe's existing beamsets by kind, and those counts number the
 * labels of new beamsets. ShowAddBeamset opens a gallery drop-down and suspends bounds checking
 * until it closes. A clicked gallery key is parsed into a beamset type and passed to AddBeamset,
 * which builds the beamset against Probe, appends it, closes the popover, marks the document
 * changed and requests a render. Probe must therefore be assigned before any beamset is added.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZennoRia.PA;
using ZennoRia.UTObjects.Base;
using ZennoRia.UTObjects.PhasedArray.Beamsets;
using SYTAREX.UI;
using SYTAREX.UI.Plastic.Gallery;
using SYTAREX.UI.Popups;
using SYTAREX.UI.Services;

using ZennoRia;
using ZennoRia.UTObjects;

namespace ZennoRia.UTObjects.PhasedArray
{
    public class PAProbePropertiesPopup : ProbePropertiesPopup
    {
        #region Construction
        public PAProbePropertiesPopup()
        {
            InitializeComponent();
            StaticLocalization.LocalizeControls(this, toolTips);
        }
    	
        #endregion
        #region Members
		/// <summary>
		/// Per-kind counters, recounted whenever Probe is set and pre-incremented when a label is
		/// made, so numbering continues from the existing count: with two linear beamsets already
		/// present, the next is "Linear Beamset 3".
		/// </summary>
		private int PABeamsetLinearNum;
		private int PABeamsetSectorialNum;
		private int PABeamsetSingleNum;
		private int PABeamsetZonalNum;
		private int PABeamsetReferenceNum;
		private int PABeamsetSpreadNum;
		private int PABeamsetFMCNum;
        /// <summary>
        /// Created on the first ShowAddBeamset and reused afterwards, so the Closed handler is
        /// attached only once.
        /// </summary>
        private GalleryDropDown _popupAddBeamset; 
        #endregion
        #region Properties
        new public PAProbe Probe
        {
            get { return (PAProbe)_probe; }
            set 
            { 
                _probe = value;
                lstBeamsets.Probe = value;
                PABeamsetLinearNum = 0;
				PABeamsetSectorialNum = 0;
				PABeamsetSingleNum = 0;
				PABeamsetZonalNum = 0;
				PABeamsetReferenceNum = 0;
				PABeamsetSpreadNum = 0;
				PABeamsetFMCNum = 0;
				// Each beamset is counted under the first type in this chain that it matches; a
				// beamset matching none of them is not counted.
				foreach (PABeamset _beamset in value.Beamsets)
				{
					if (_beamset is PABeamsetLinear) PABeamsetLinearNum ++;
					else if (_beamset is PABeamsetSectorial) PABeamsetSectorialNum ++;
					else if (_beamset is PABeamsetSingle) PABeamsetSingleNum ++;
					else if (_beamset is PABeamsetZonal) PABeamsetZonalNum ++;
					else if (_beamset is PABeamsetReference) PABeamsetReferenceNum ++;
					else if (_beamset is PABeamsetSpread) PABeamsetSpreadNum ++;
					else if (_beamset is PABeamsetFMC) PABeamsetFMCNum ++;
				}
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Closes the bracket opened by SuspendBoundsCheck in ShowAddBeamset.
        /// </summary>
        void AddBeamsetDropDownClosed(object sender, EventArgs e)
        {
            ResumeBoundsCheck();
        }

        public void AddBeamset(BeamsetTypes BeamsetType)
        {
			PABeamset _beamset = null;
			switch (BeamsetType)
			{
				case BeamsetTypes.Linear:
					_beamset = new PABeamsetLinear(Document.SubjectPiece, Probe);
					(_beamset).Label = string.Format("Linear Beamset {0}", ++ PABeamsetLinearNum);
					break;
				case BeamsetTypes.Sectorial:
					_beamset = new PABeamsetSectorial(Document.SubjectPiece, Probe);
					(_beamset).Label = string.Format("Sectorial Beamset {0}", ++ PABeamsetSectorialNum);
					break;
				case BeamsetTypes.Single:
					_beamset = new PABeamsetSingle(Document.SubjectPiece, Probe);
					(_beamset).Label = string.Format("Single Beamset {0}", ++ PABeamsetSingleNum);
					break;
				case BeamsetTypes.Spread:
					_beamset = new PABeamsetSpread(Document.SubjectPiece, Probe);
					(_beamset).Label = string.Format("Spread Beamset {0}", ++ PABeamsetSpreadNum);
					break;
				case BeamsetTypes.FMC:
					_beamset = new PABeamsetFMC(Document.SubjectPiece, Probe);
					(_beamset).Label = string.Format("FMC Beamset {0}", ++ PABeamsetFMCNum);
					break;
				case BeamsetTypes.Reference:
					_beamset = new PABeamsetReference(Document.SubjectPiece, Probe);
					(_beamset).Label = string.Format("Reference Beamset {0}", ++ PABeamsetReferenceNum);
					break;
				case BeamsetTypes.Zonal:
                    // When the zonal module check fails, the method returns before anything is
                    // created, counted or added.
                    if (!Controller.ModuleZONALValid()) return;
					_beamset = new PABeamsetZonal(Document.SubjectPiece, Probe);
					(_beamset).Label = string.Format("Zonal Beamset {0}", ++ PABeamsetZonalNum);
					break;
				// Any other type value gives a linear beamset whose label is left as its
				// constructor set it, and no counter changes.
				default:
					_beamset = new PABeamsetLinear(Document.SubjectPiece, Probe);
					break;
			}
            // The beamset is added to the probe before its form opens and before the render is
            // requested, so both see it in the probe's list.
            Probe.Beamsets.Add(_beamset);

            // The parameter form opens at the screen position of the bottom-left corner of
            // _Parent.
            if (Controller.Options.AutoOpenNewBeamsetParameterForms)
                _beamset.ShowProperties(_Parent.PointToScreen(new Point(0, _Parent.Height)));

            ClosePopover();
            Document.Changed = true;
            Controller.RequestRender();

            // An undo snapshot named after the new beamset is taken here only when no parameter
            // form was opened automatically.
            if (!Controller.Options.AutoOpenNewBeamsetParameterForms)
                Controller.UndoSnapshot("Edits to Beamset \"" + _beamset.Label + "\" Parameters");
        }

        public void ShowAddBeamset()
        {
            if (_popupAddBeamset == null)
            {
                // The gallery calls OnBeamsetClicked with the key of the clicked item.
                _popupAddBeamset = GalleryConstructor.BeamsetGallery(OnBeamsetClicked);
                _popupAddBeamset.Closed += AddBeamsetDropDownClosed;
            }

            // Bounds checking stays suspended while the gallery is shown and resumes in
            // AddBeamsetDropDownClosed.
            SuspendBoundsCheck();
            _popupAddBeamset.Show(PointToScreen(lstBeamsets.Location));
        }

        private void OnBeamsetClicked(object sender, string key)
        {
            BeamsetTypes beamset;
            // A key that does not parse as a BeamsetTypes value is ignored, so no beamset is
            // added.
            if (Enum.TryParse(key, out beamset))
            {
                AddBeamset(beamset);
            }
        }
        #endregion

        #region Controls
        internal BeamsetList lstBeamsets;

        #endregion

        #region Designer
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstBeamsets = new ZennoRia.UTObjects.PhasedArray.Beamsets.BeamsetList();
            this.beamsetList1 = new ZennoRia.UTObjects.PhasedArray.Beamsets.BeamsetList();
            this.SuspendLayout();
            // 
            // valAngleOffset
            // 
            this.valAngleOffset.Size = new System.Drawing.Size(356, 15);
            this.valAngleOffset.TabIndex = 3;
            this.toolTips.SetToolTip(this.valAngleOffset, "$1346 Probe Rotation");
            this.toolTips.SetToolTipImage(this.valAngleOffset, null);
            // 
            // valFrontPosition
            // 
            this.valFrontPosition.Size = new System.Drawing.Size(356, 15);
            this.valFrontPosition.TabIndex = 0;
            this.toolTips.SetToolTip(this.valFrontPosition, "$1037 Probe Position (Side View - Horizontal)");
            this.toolTips.SetToolTipImage(this.valFrontPosition, null);
            // 
            // valFrontY
            // 
            this.valFrontY.Size = new System.Drawing.Size(356, 15);
            this.valFrontY.TabIndex = 1;
            this.toolTips.SetToolTip(this.valFrontY, "$1345 Probe Position (Side View - Vertical)");
            this.toolTips.SetToolTipImage(this.valFrontY, null);
            // 
            // valTopPosition
            // 
            this.valTopPosition.Size = new System.Drawing.Size(356, 15);
            this.valTopPosition.TabIndex = 2;
            this.toolTips.SetToolTip(this.valTopPosition, "$1194 Probe Position (Top View)");
            this.toolTips.SetToolTipImage(this.valTopPosition, null);
            // 
            // infoTip
            // 
            this.infoTip.Location = new System.Drawing.Point(339, 3);
            // 
            // lstBeamsets
            // 
            this.lstBeamsets.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstBeamsets.DisplayMode = ZennoRia.UTObjects.PhasedArray.Beamsets.BeamsetList.BeamsetListDisplayModes.Vertical;
            this.lstBeamsets.Location = new System.Drawing.Point(3, 130);
            this.lstBeamsets.Name = "lstBeamsets";
            this.lstBeamsets.Probe = null;
            this.lstBeamsets.Size = new System.Drawing.Size(350, 113);
            this.lstBeamsets.TabIndex = 4;
            this.toolTips.SetToolTipImage(this.lstBeamsets, null);
            // 
            // beamsetList1
            // 
            this.beamsetList1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.beamsetList1.DisplayMode = ZennoRia.UTObjects.PhasedArray.Beamsets.BeamsetList.BeamsetListDisplayModes.Vertical;
            this.beamsetList1.Location = new System.Drawing.Point(3, 134);
            this.beamsetList1.Name = "beamsetList1";
            this.beamsetList1.Probe = null;
            this.beamsetList1.Size = new System.Drawing.Size(352, 107);
            this.beamsetList1.TabIndex = 52;
            this.toolTips.SetToolTipImage(this.beamsetList1, null);
            // 
            // PAProbePropertiesPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstBeamsets);
            this.Name = "PAProbePropertiesPopup";
            this.Size = new System.Drawing.Size(358, 277);
            this.toolTips.SetToolTipImage(this, null);
            this.Controls.SetChildIndex(this.infoTip, 0);
            this.Controls.SetChildIndex(this.lstBeamsets, 0);
            this.Controls.SetChildIndex(this.valTopPosition, 0);
            this.Controls.SetChildIndex(this.valFrontY, 0);
            this.Controls.SetChildIndex(this.valFrontPosition, 0);
            this.Controls.SetChildIndex(this.valAngleOffset, 0);
            this.ResumeLayout(false);
        }
        #endregion
        private BeamsetList beamsetList1;

        #endregion
    }
}
