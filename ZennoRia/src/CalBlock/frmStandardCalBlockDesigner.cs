/*
 * Edits a calibration block's parameters and its ordered list of targets in a tool window, keeping
 * a panel of per-target editors in step with Document.CalBlock._targets. OnLoad builds the Add
 * Target drop-down and calls CopyModelToUI, which rebuilds every editor from the model. Add,
 * remove, move and clone operations change the model first, then the panel, and then most of them
 * ask the Controller to re-render. Import and export read and write .btcb XML files, and Auto Cal
 * Block replaces all targets with a template picked by thickness. When the user closes the window,
 * it is hidden rather than closed, so the same instance can be shown again.
 */
using ZennoRia.UTObjects;
using SYTAREX.Services;
using SYTAREX.UI.Dialogs;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Plastic;
using SYTAREX.UI.Plastic.Gallery;
using SYTAREX.UI.Services;
using MathNet.Numerics.LinearAlgebra;
using System;
using System.Windows.Forms;
using ZennoRia.UTObjects.CalBlock;
using System.Xml;
using ZennoRia.CalBlock;

namespace ZennoRia.CalBlock
{
    public partial class frmStandardCalBlockDesigner : SYTAREX.UI.TransparentMoveForm
    {
        public frmStandardCalBlockDesigner()
        {
            InitializeComponent();

            // At this point the panel has no children yet, so only the two toggle buttons' checked
            // states are set.
            UpdateToolbarState();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Restore form sizes, position and visual state from persistent storage
            sytarexRegistry.FormSetting.LoadSize(this);

            // Localization runs before the gallery and target editors are built, so controls
            // created later are not passed through these calls.
            StaticLocalization.LocalizeControls(this, toolTipProvider);    // For Help Prompts
            StaticLocalization.LocalizeComponents(components);          // For the tooltips

            ConstructTargetGallery();
            CopyModelToUI();
        }



        private void ConstructTargetGallery()
        {
            // === Construct the Add Target menu by adding the target types of which we are currently aware to the drop-down
            GalleryDropDown dropDown = new GalleryDropDown(TargetItemClicked);
            // The first argument is the key that TargetItemClicked compares against. It must match
            // the string tested there exactly, or the item adds nothing.
            dropDown.AddItem("SDH", StaticLocalization.GetLocalizedString("Side-Drilled Hole"), StaticLocalization.GetLocalizedString("The side-drilled hole (SDH) is typically a drilled hole, the side wall of which is used as the reflecting surface. SDHs are often drilled in pipe walls at specified locations from the diameter, e.g.: 1/4T, 1/2T, and 3/4T. "), Properties.Resources.StdCalSDH, true);
            dropDown.AddItem("Notch", StaticLocalization.GetLocalizedString("Notch"), StaticLocalization.GetLocalizedString("A Notch target can be used to simulate surface defects."), Properties.Resources.StdCalNotch, true);

            cmdAddTarget.DropDown = dropDown;
        }

        /// <summary>
        /// Any key other than "SDH" or "Notch" adds no target, but a render is still requested.
        /// </summary>
        private void TargetItemClicked(object sender, string key)
        {
            
            if (key == "SDH")
            {
                StandardTargetSDH target = new StandardTargetSDH();
                Document.CalBlock._targets.Add(target);
                AddTargetToUI(target);
            }
            else if (key == "Notch")
            {
                StandardTargetNotch target = new StandardTargetNotch();
                Document.CalBlock._targets.Add(target);
                AddTargetToUI(target);
            }

            Controller.RequestRender();
        }

        /// <summary>
        /// Clearing and re-adding every editor makes the panel match the model's current order.
        /// This also covers removals and reorders made directly on the model.
        /// </summary>
        private void CopyModelToUI()
        {
            BlockParams.CopyModelToUI();

            panel.SuspendLayout();
            panel.Controls.Clear();
            // Now for the targets
            foreach (StandardTarget target in Document.CalBlock._targets)
            {
                AddTargetToUI(target);
            }
            panel.ResumeLayout();

            // This runs after the panel is rebuilt so that the first and last editors get their
            // move buttons disabled.
            UpdateToolbarState();
        }

        private void AddTargetToUI(StandardTarget target)
        {
            if (target is StandardTargetSDH)
            {
                StandardTargetParams uiTarget = new StandardTargetParamsSideHole();
                uiTarget.Target = target;
                uiTarget.Dock = DockStyle.Top;
                panel.Controls.Add(uiTarget);
                // Docked controls are laid out from the back of the z-order. Bringing each new
                // editor to the front therefore docks it below the earlier ones, so the panel
                // lists targets top to bottom in model order.
                uiTarget.BringToFront();
            }

            // A target type that matches neither check gets no editor. It stays in the model but
            // does not appear in the panel.
            if (target is StandardTargetNotch)
            {
                StandardTargetParams uiTarget = new StandardTargetParamsNotch();
                uiTarget.Target = target;
                uiTarget.Dock = DockStyle.Top;
                panel.Controls.Add(uiTarget);
                uiTarget.BringToFront();
            }
        }

        private void UpdateToolbarState()
        {
            cmdShowDims.Checked = Document.CalBlock.ShowDimensions;
            cmdDimFactors.Checked = Document.CalBlock.ShowDimFactors;
            // The cast requires every child of panel to be a StandardTargetParams. With one
            // target, it is both first and last, so both move buttons end up disabled.
            foreach (StandardTargetParams target in panel.Controls)
            {
                target.cmdMoveUp.Enabled = true;
                target.cmdMoveDown.Enabled = true;
                if (Document.CalBlock._targets.IsFirst(target.Target)) target.cmdMoveUp.Enabled = false;
                if (Document.CalBlock._targets.IsLast(target.Target)) target.cmdMoveDown.Enabled = false;
            }
        }

        private void frmStandardCalBlockDesigner_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An undo snapshot and the saved form settings are recorded on every close, whatever
            // the reason.
            Controller.UndoSnapshot(String.Format("Edits to CalBlock", new object[] { }));
            // Save form sizes, positions and visual state to persistent storage
            sytarexRegistry.FormSetting.Save(this);

            // Only a user close is cancelled and turned into a hide. Other close reasons, such as
            // the owner form closing, let the window actually close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                Controller.UpdateToolbarState();
            }
        }

        private void cmdFileReport_Click(object sender, EventArgs e)
        {

        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, theHelpProvider.HelpNamespace, "Calibration_Block.htm");
        }

        private void cmdShowDims_Click(object sender, EventArgs e)
        {
            Document.CalBlock.ShowDimensions = !Document.CalBlock.ShowDimensions;
            UpdateToolbarState();
            Controller.RequestRender();
        }


        public void UpdateReadoutUnits()
        {
            UpdateReadoutUnits(this);
        }
        /// <summary>
        /// This walks the whole control tree depth first. Each SpinSlider refreshes its unit state
        /// and repaints, so readouts reflect the current units.
        /// </summary>
        public void UpdateReadoutUnits(Control Parent)
        {
            foreach (Control child in Parent.Controls)
            {
                UpdateReadoutUnits(child);
                if (child is SpinSlider)
                {
                    (child as SpinSlider).UpdateUnitState();
                    (child as SpinSlider).Invalidate();
                }
            }
        }
     

        public void RemoveTarget(StandardTargetParams standardTargetParams)
        {
            StandardTarget target = standardTargetParams._target;
            // The target is removed from the model and its editor from the panel only when the
            // user confirms. Cancelling leaves both unchanged.
            if (DeleteMessageBox.ShowDialog("Are you sure you want to delete this target?", "Delete Target", "Delete Target", "Don't Delete") == DialogResult.OK)
            {
                Document.CalBlock._targets.Remove(target);
                panel.Controls.Remove(standardTargetParams);
                Controller.RequestRender();
            }
        }


        public void UpdateReadouts()
        {
            // Each panel child is cast to a Graphite GroupBox, so every target editor must derive
            // from it.
            foreach (SYTAREX.UI.Graphite.GroupBox groupBox in panel.Controls)
            {
                groupBox.UpdateReadouts();
            }
        }

        private void frmStandardCalBlockDesigner_Load(object sender, EventArgs e)
        {

        }

        private void cmdAddDrawingset_Click(object sender, EventArgs e)
        {
            // Create new Drawing
            string Title = "Custom Calibration Drawing";
            string Desc = "Detail drawing for calibration block";
            Drawing newDrawing = Document.DrawingSet.NewDrawing(Title, Desc, false, false, false, true, "CalBlockDrawing");
            // NewDrawing can return null, and then nothing is rendered or activated.
            if (newDrawing != null)
            {
                newDrawing.ClearDrawing();
                // The drawing is cleared first, so its current layer holds only the calibration
                // block's printer output.
                Document.CalBlock.RenderPrinterOutput(newDrawing.Layers.CurrentLayer, true, true);
                Controller.ActivateDrawing(newDrawing);
            }
        }

        private void cmdImport_Click(object sender, EventArgs e)
        {
            // This local dialog shadows the designer field with the same name. The .btcb filter
            // set here is what the user sees, not the .ebi filter on the field.
            using (OpenFileDialog dlgFileImport = new System.Windows.Forms.OpenFileDialog())
            {
                dlgFileImport.FileName = "";
                dlgFileImport.DefaultExt = "btcb";
                dlgFileImport.Filter = "CalBlock file (*.btcb)|*.btcb";
                if (dlgFileImport.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ImportCalBlock(dlgFileImport.FileName);
                }
            }
        }

        private void ImportCalBlock(string FileSpec)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(FileSpec);
            // The search starts from the document's first child. A file written by cmdExport_Click
            // has a "CalBlock" root there, and the node built by BuildXMLNode sits beneath it.
            XmlElement elCalBlock = sytarexXML.FindNode(doc.FirstChild, "CalBlockPiece", false);
            // Parsing replaces the model's contents, so the UI is rebuilt from the model
            // afterwards instead of being patched.
            Document.CalBlock.ParseXMLNode(elCalBlock);
            CopyModelToUI();
            Controller.RequestRender();
            Controller.View.ZoomFit();
        }

        private void cmdExport_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlgFileExport = new System.Windows.Forms.SaveFileDialog())
            {
                dlgFileExport.FileName = "";
                dlgFileExport.DefaultExt = "btcb";
                dlgFileExport.Filter = "CalBlock file (*.btcb)|*.btcb";
                if (dlgFileExport.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    XmlDocument outdoc = new XmlDocument();
                    // A wrapping root element is created because an XmlDocument can hold only one
                    // document element.
                    XmlElement outRoot = outdoc.CreateElement("CalBlock");
                    outRoot.AppendChild(Document.CalBlock.BuildXMLNode(outdoc));
                    outdoc.AppendChild(outRoot);
                    outdoc.Save(dlgFileExport.FileName);
                }
            }
        }

        public void MoveTargetUp(StandardTarget target)
        {
            // The whole panel is rebuilt rather than swapping two editors. This keeps the editor
            // order and the move buttons' enabled states consistent with the new model order.
            Document.CalBlock._targets.MoveTargetUp(target);
            CopyModelToUI();
            Controller.RequestRender();
        }

        public void MoveTargetDown(StandardTarget target)
        {
            Document.CalBlock._targets.MoveTargetDown(target);
            CopyModelToUI();
            Controller.RequestRender();
        }

        public void Clone(StandardTarget target)
        {
            // The copy is added at the end of the model, and its editor is added at the bottom of
            // the panel.
            StandardTarget newTarget = target.Clone();
            Document.CalBlock._targets.Add(newTarget);
            AddTargetToUI(newTarget);
        }

        private void cmdAutoBlock_Click(object sender, EventArgs e)
        {
            // Confirmation is asked for only when targets already exist. An empty block goes
            // straight to loading the template.
            if (Document.CalBlock._targets.Count > 0)
            {
                string Message = "Auto Cal Block will erase any existing targets.  Are you sure you want continue?";
                if (DeleteMessageBox.ShowDialog(Message, "Auto Cal Block", "Continue", "Cancel") != DialogResult.OK) return;  
            }

            // Thickness and AutoThickness are saved before loading and written back afterwards.
            // This stops the template from replacing the user's values.
            float Thickness = Document.CalBlock.Thickness;
            bool AutoThickness = Document.CalBlock.AutoThickness;

            // Load a template depending on thickness
            if (Document.CalBlock.Thickness <= 25.0f)
            {
                LoadTemplate("19mmT");
            }
            else if (Document.CalBlock.Thickness <= 51.0f)
            {
                LoadTemplate("38mmT");
            }
            else if (Document.CalBlock.Thickness <= 102.0f)
            {
                LoadTemplate("76mmT");
            }
            else
            {
                LoadTemplate("125mmT");
            }

            Document.CalBlock.Thickness = Thickness;
            Document.CalBlock.AutoThickness = AutoThickness;
            // ImportCalBlock already rebuilt the UI, but this second rebuild shows the thickness
            // values that were just restored.
            CopyModelToUI();
            UpdateReadouts();
            Controller.RequestRender();
            Controller.View.ZoomFit();
        }

        private void LoadTemplate(string FileName)
        {
            // The folder and file name are joined with no separator. CalblockTemplatesPath must
            // therefore end with one, giving, for example, "<templates folder>38mmT.btcb".
            string FullPath = string.Format("{0}{1}.btcb", Controller.CalblockTemplatesPath(), FileName);
            ImportCalBlock(FullPath);
        }

        private void cmdDimFactors_Click(object sender, EventArgs e)
        {
            // This flips the model flag and then updates the button's checked state from the
            // model, so the button and the model always agree.
            Document.CalBlock.ShowDimFactors = !Document.CalBlock.ShowDimFactors;
            UpdateToolbarState();
            Controller.RequestRender();
        }



    }
}
