/*
 * Finishes the designer setup for the CAD control by styling the snap and tool buttons, the
 * drawing surface and the command prompt, wiring their events, and then resuming layout.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Xml.Serialization;
using System.Windows.Forms;

using SYTAREX;
using SYTAREX.UI;
using SYTAREX.UI.Plastic;
using SYTAREX.UI.Services;
using SYTAREX.Services;



namespace MiraRa
{
    public partial class CADSurface : UserControl, IFormatReadout, ILocalize
    {
        /// <summary>
        /// The closing ResumeLayout and EndInit calls come last, after every property and handler
        /// above has been set.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CADSurface));
            this.cmdSnapGrid.Size = new System.Drawing.Size(24, 22);
            this.cmdSnapGrid.TabIndex = 5;
            this.cmdSnapGrid.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.MiddleCenter;
            this.superTooltips.SetToolTip(this.cmdSnapGrid, "$1338 Snap to Grid");
            this.superTooltips.SetToolTipImage(this.cmdSnapGrid, null);
            this.cmdSnapGrid.Click += new System.EventHandler(this.cmdSnapGrid_Click);
            // 
            // cmdSnapAlign
            // 
            this.cmdSnapAlign.BackColor = System.Drawing.Color.Transparent;
            this.cmdSnapAlign.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.OnHover;
            this.cmdSnapAlign.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.GradientDown;
            this.cmdSnapAlign.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.CheckButton;
            this.cmdSnapAlign.Checked = false;
            this.cmdSnapAlign.CustomDraw = null;
            this.cmdSnapAlign.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSnapAlign.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ShowOnArrow;
            this.cmdSnapAlign.DropDownControl = null;
            this.cmdSnapAlign.DropDownMenu = null;
            this.cmdSnapAlign.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSnapAlign.Image = global::MiraRa.Properties.Resources.SnapAlign;
            this.cmdSnapAlign.Location = new System.Drawing.Point(28, 31);
            this.cmdSnapAlign.Margin = new System.Windows.Forms.Padding(0);
            this.cmdSnapAlign.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdSnapAlign.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdSnapAlign.Name = "cmdSnapAlign";
            this.cmdSnapAlign.ShowArrow = false;
            this.cmdSnapAlign.ShowDisabledBackground = true;
            this.cmdSnapAlign.Size = new System.Drawing.Size(24, 22);
            this.cmdSnapAlign.TabIndex = 4;
            this.cmdSnapAlign.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.MiddleCenter;
            this.superTooltips.SetToolTip(this.cmdSnapAlign, "$1388 Snap Align");
            this.superTooltips.SetToolTipImage(this.cmdSnapAlign, null);
            this.cmdSnapAlign.Click += new System.EventHandler(this.cmdSnapAlign_Click);
            // 
            // cmdSnapNearest
            // 
            this.cmdSnapNearest.BackColor = System.Drawing.Color.Transparent;
            this.cmdSnapNearest.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.OnHover;
            this.cmdSnapNearest.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.GradientDown;
            this.cmdSnapNearest.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.CheckButton;
            this.cmdSnapNearest.Checked = false;
            this.cmdSnapNearest.CustomDraw = null;
            this.cmdSnapNearest.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSnapNearest.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ShowOnArrow;
            this.cmdSnapNearest.DropDownControl = null;
            this.cmdSnapNearest.DropDownMenu = null;
            this.cmdSnapNearest.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSnapNearest.Image = global::MiraRa.Properties.Resources.SnapLine;
            this.cmdSnapNearest.Location = new System.Drawing.Point(53, 5);
            this.cmdSnapNearest.Margin = new System.Windows.Forms.Padding(0);
            this.cmdSnapNearest.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdSnapNearest.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdSnapNearest.Name = "cmdSnapNearest";
            this.cmdSnapNearest.ShowArrow = false;
            this.cmdSnapNearest.ShowDisabledBackground = true;
            this.cmdSnapNearest.Size = new System.Drawing.Size(24, 22);
            this.cmdSnapNearest.TabIndex = 2;
            this.cmdSnapNearest.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.MiddleCenter;
            this.superTooltips.SetToolTip(this.cmdSnapNearest, "$1370 Snap Nearest");
            this.superTooltips.SetToolTipImage(this.cmdSnapNearest, null);
            this.cmdSnapNearest.Click += new System.EventHandler(this.cmdSnapNearest_Click);
            // 
            // cmdSnapPoint
            // 
            this.cmdSnapPoint.BackColor = System.Drawing.Color.Transparent;
            this.cmdSnapPoint.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.OnHover;
            this.cmdSnapPoint.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.GradientDown;
            this.cmdSnapPoint.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.CheckButton;
            this.cmdSnapPoint.Checked = false;
            this.cmdSnapPoint.CustomDraw = null;
            this.cmdSnapPoint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSnapPoint.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ShowOnArrow;
            this.cmdSnapPoint.DropDownControl = null;
            this.cmdSnapPoint.DropDownMenu = null;
            this.cmdSnapPoint.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSnapPoint.Image = global::MiraRa.Properties.Resources.SnapPoint;
            this.cmdSnapPoint.Location = new System.Drawing.Point(3, 5);
            this.cmdSnapPoint.Margin = new System.Windows.Forms.Padding(0);
            this.cmdSnapPoint.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdSnapPoint.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdSnapPoint.Name = "cmdSnapPoint";
            this.cmdSnapPoint.ShowArrow = false;
            this.cmdSnapPoint.ShowDisabledBackground = true;
            this.cmdSnapPoint.Size = new System.Drawing.Size(24, 22);
            this.cmdSnapPoint.TabIndex = 0;
            this.cmdSnapPoint.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.MiddleCenter;
            this.superTooltips.SetToolTip(this.cmdSnapPoint, "$1339 Snap to Point");
            this.superTooltips.SetToolTipImage(this.cmdSnapPoint, null);
            this.cmdSnapPoint.Click += new System.EventHandler(this.cmdSnapPoint_Click);
            // 
            // cmdSnapMidpoint
            // 
            this.cmdSnapMidpoint.BackColor = System.Drawing.Color.Transparent;
            this.cmdSnapMidpoint.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.OnHover;
            this.cmdSnapMidpoint.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.GradientDown;
            this.cmdSnapMidpoint.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.CheckButton;
            this.cmdSnapMidpoint.Checked = false;
            this.cmdSnapMidpoint.CustomDraw = null;
            this.cmdSnapMidpoint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSnapMidpoint.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ShowOnArrow;
            this.cmdSnapMidpoint.DropDownControl = null;
            this.cmdSnapMidpoint.DropDownMenu = null;
            this.cmdSnapMidpoint.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSnapMidpoint.Image = global::MiraRa.Properties.Resources.SnapMidPoint;
            this.cmdSnapMidpoint.Location = new System.Drawing.Point(28, 5);
            this.cmdSnapMidpoint.Margin = new System.Windows.Forms.Padding(0);
            this.cmdSnapMidpoint.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdSnapMidpoint.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdSnapMidpoint.Name = "cmdSnapMidpoint";
            this.cmdSnapMidpoint.ShowArrow = false;
            this.cmdSnapMidpoint.ShowDisabledBackground = true;
            this.cmdSnapMidpoint.Size = new System.Drawing.Size(24, 22);
            this.cmdSnapMidpoint.TabIndex = 1;
            this.cmdSnapMidpoint.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.MiddleCenter;
            this.superTooltips.SetToolTip(this.cmdSnapMidpoint, "$1369 Snap Midpoint");
            this.superTooltips.SetToolTipImage(this.cmdSnapMidpoint, null);
            this.cmdSnapMidpoint.Click += new System.EventHandler(this.cmdSnapMidpoint_Click);
            // 
            // panelTools
            // 
            this.panelTools.AllowRename = false;
            this.panelTools.BorderColor = System.Drawing.Color.DimGray;
            this.panelTools.Controls.Add(this.cmdGeometryTree);
            this.panelTools.Controls.Add(this.cmdShowGeometryBrowser);
            this.panelTools.Controls.Add(this.cmdShowCLI);
            this.panelTools.Controls.Add(this.cmdToolArrow);
            this.panelTools.Controls.Add(this.cmdLayersPopup);
            this.panelTools.Controls.Add(this.cmdInteractiveTools);
            this.panelTools.Controls.Add(this.cmdDisplaySettings);
            this.panelTools.Controls.Add(this.cmdViews);
            this.panelTools.Controls.Add(this.cmdSnapSettings);
            this.panelTools.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTools.FillGradientEnd = System.Drawing.Color.FromArgb(234, 237, 241);
            this.panelTools.FillGradientStart = System.Drawing.Color.White;
            this.panelTools.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTools.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.panelTools.Location = new System.Drawing.Point(0, 0);
            this.panelTools.Margin = new System.Windows.Forms.Padding(0);
            this.panelTools.MaximumSize = new System.Drawing.Size(2333, 85);
            this.panelTools.MinimumSize = new System.Drawing.Size(29, 15);
            this.panelTools.Name = "panelTools";
            this.panelTools.Padding = new System.Windows.Forms.Padding(3, 3, 3, 16);
            this.panelTools.ShowCaption = true;
            this.panelTools.ShowOptionButton = false;
            this.panelTools.Size = new System.Drawing.Size(152, 71);
            this.panelTools.Style = SYTAREX.UI.Plastic.ToolGroup.ToolGroupStyles.Horizontal;
            this.panelTools.TabIndex = 0;
            this.panelTools.Text = "$1387 Tools";
            this.panelTools.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelTools.TextShadow = false;
            this.superTooltips.SetToolTip(this.panelTools, "$1343 CAD Tools");
            this.superTooltips.SetToolTipImage(this.panelTools, null);
            // 
            // cmdGeometryTree
            // 
            this.cmdGeometryTree.BackColor = System.Drawing.Color.Transparent;
            this.cmdGeometryTree.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.OnHover;
            this.cmdGeometryTree.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.GradientDown;
            this.cmdGeometryTree.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.PushButton;
            this.cmdGeometryTree.Checked = false;
            this.cmdGeometryTree.CustomDraw = null;
            this.cmdGeometryTree.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdGeometryTree.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ShowOnArrow;
            this.cmdGeometryTree.DropDownControl = null;
            this.cmdGeometryTree.DropDownMenu = null;
            this.cmdGeometryTree.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdGeometryTree.Image = global::MiraRa.Properties.Resources.GeometryTree;
            this.cmdGeometryTree.Location = new System.Drawing.Point(99, 31);
            this.cmdGeometryTree.Margin = new System.Windows.Forms.Padding(0);
            this.cmdGeometryTree.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdGeometryTree.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdGeometryTree.Name = "cmdGeometryTree";
            this.cmdGeometryTree.ShowArrow = true;
            this.cmdGeometryTree.ShowDisabledBackground = false;
            this.cmdGeometryTree.Size = new System.Drawing.Size(32, 22);
            this.cmdGeometryTree.TabIndex = 6;
            this.cmdGeometryTree.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.MiddleCenter;
            this.superTooltips.SetToolTip(this.cmdGeometryTree, "Geometry Tree\nDisplays a hierarchical representation of the geometries in the dra" +
                    "wing.");
            this.superTooltips.SetToolTipImage(this.cmdGeometryTree, null);
            this.cmdGeometryTree.Click += new System.EventHandler(this.cmdGeometryTree_Click);
            // 
            // cmdShowGeometryBrowser
            // 
            this.cmdShowGeometryBrowser.BackColor = System.Drawing.Color.Transparent;
            this.cmdShowGeometryBrowser.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.OnHover;
            this.cmdShowGeometryBrowser.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.GradientUp;
            this.cmdShowGeometryBrowser.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.PushButton;
            this.cmdShowGeometryBrowser.Checked = false;
            this.cmdShowGeometryBrowser.CustomDraw = null;
            this.cmdShowGeometryBrowser.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdShowGeometryBrowser.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ShowOnArrow;
            this.cmdShowGeometryBrowser.DropDownControl = null;
            this.cmdShowGeometryBrowser.DropDownMenu = null;
            this.cmdShowGeometryBrowser.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdShowGeometryBrowser.Image = global::MiraRa.Properties.Resources.GeometryInspector;
            this.cmdShowGeometryBrowser.Location = new System.Drawing.Point(124, 5);
            this.cmdShowGeometryBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.cmdShowGeometryBrowser.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdShowGeometryBrowser.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdShowGeometryBrowser.Name = "cmdShowGeometryBrowser";
            this.cmdShowGeometryBrowser.ShowArrow = false;
            this.cmdShowGeometryBrowser.ShowDisabledBackground = true;
            this.cmdShowGeometryBrowser.Size = new System.Drawing.Size(25, 22);
            this.cmdShowGeometryBrowser.TabIndex = 2;
            this.cmdShowGeometryBrowser.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.MiddleCenter;
            this.superTooltips.SetToolTip(this.cmdShowGeometryBrowser, "Show Geometry Inspector\nThe geometry inspection gives advanced users access to vi" +
                    "ew and modify properties of selected geometries.");
            this.superTooltips.SetToolTipImage(this.cmdShowGeometryBrowser, null);
            this.cmdShowGeometryBrowser.Click += new System.EventHandler(this.cmdShowGeometryBrowser_Click);
            // 
            // cmdShowCLI
            // 
            this.cmdShowCLI.BackColor = System.Drawing.Color.Transparent;
            this.cmdShowCLI.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.OnHover;
            this.cmdShowCLI.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Flat;
            this.cmdShowCLI.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.PushButton;
            this.cmdShowCLI.Checked = false;
            this.cmdShowCLI.CustomDraw = null;
            this.cmdShowCLI.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdShowCLI.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ShowOnArrow;
            this.cmdShowCLI.DropDownControl = null;
            this.cmdShowCLI.DropDownMenu = null;
            this.cmdShowCLI.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdShowCLI.Image = global::MiraRa.Properties.Resources.CommandPrompt;
            this.cmdShowCLI.Location = new System.Drawing.Point(99, 5);
            this.cmdShowCLI.Margin = new System.Windows.Forms.Padding(0);
            this.cmdShowCLI.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdShowCLI.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdShowCLI.Name = "cmdShowCLI";
            this.cmdShowCLI.ShowArrow = false;
            this.cmdShowCLI.ShowDisabledBackground = true;
            this.cmdShowCLI.Size = new System.Drawing.Size(25, 22);
            this.cmdShowCLI.TabIndex = 2;
            this.cmdShowCLI.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.MiddleCenter;
            this.superTooltips.SetToolTip(this.cmdShowCLI, "Show Command Prompt\nThe comand allows the user to enter commands and parameters i" +
                    "n commands.");
            this.superTooltips.SetToolTipImage(this.cmdShowCLI, null);
            this.cmdShowCLI.Click += new System.EventHandler(this.cmdShowCLI_Click);
            // 
            // cmdToolArrow
            // 
            this.cmdToolArrow.BackColor = System.Drawing.Color.Transparent;
            this.cmdToolArrow.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.OnHover;
            this.cmdToolArrow.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.GradientDown;
            this.cmdToolArrow.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.PushButton;
            this.cmdToolArrow.Checked = false;
            this.cmdToolArrow.CustomDraw = null;
            this.cmdToolArrow.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdToolArrow.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ShowOnArrow;
            this.cmdToolArrow.DropDownControl = null;
            this.cmdToolArrow.DropDownMenu = null;
            this.cmdToolArrow.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdToolArrow.Image = ((System.Drawing.Bitmap)(resources.GetObject("cmdToolArrow.Image")));
            this.cmdToolArrow.Location = new System.Drawing.Point(3, 5);
            this.cmdToolArrow.Margin = new System.Windows.Forms.Padding(0);
            this.cmdToolArrow.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdToolArrow.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdToolArrow.Name = "cmdToolArrow";
            this.cmdToolArrow.ShowArrow = false;
            this.cmdToolArrow.ShowDisabledBackground = false;
            this.cmdToolArrow.Size = new System.Drawing.Size(25, 22);
            this.cmdToolArrow.TabIndex = 0;
            this.cmdToolArrow.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.MiddleCenter;
            this.superTooltips.SetToolTip(this.cmdToolArrow, "$1318 Arrow Tool");
            this.superTooltips.SetToolTipImage(this.cmdToolArrow, null);
            this.cmdToolArrow.Click += new System.EventHandler(this.cmdToolArrow_Click);
            // 
            // cmdLayersPopup
            // 
            this.cmdLayersPopup.BackColor = System.Drawing.Color.Transparent;
            this.cmdLayersPopup.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.OnHover;
            this.cmdLayersPopup.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.GradientDown;
            this.cmdLayersPopup.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.PushButton;
            this.cmdLayersPopup.Checked = false;
            this.cmdLayersPopup.CustomDraw = null;
            this.cmdLayersPopup.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdLayersPopup.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ShowOnArrow;
            this.cmdLayersPopup.DropDownControl = null;
            this.cmdLayersPopup.DropDownMenu = null;
            this.cmdLayersPopup.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdLayersPopup.Image = global::MiraRa.Properties.Resources.Layers;
            this.cmdLayersPopup.Location = new System.Drawing.Point(35, 31);
            this.cmdLayersPopup.Margin = new System.Windows.Forms.Padding(0);
            this.cmdLayersPopup.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdLayersPopup.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdLayersPopup.Name = "cmdLayersPopup";
            this.cmdLayersPopup.ShowArrow = true;
            this.cmdLayersPopup.ShowDisabledBackground = false;
            this.cmdLayersPopup.Size = new System.Drawing.Size(32, 22);
            this.cmdLayersPopup.TabIndex = 5;
            this.cmdLayersPopup.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.MiddleCenter;
            this.superTooltips.SetToolTip(this.cmdLayersPopup, resources.GetString("cmdLayersPopup.ToolTip"));
            this.superTooltips.SetToolTipImage(this.cmdLayersPopup, global::MiraRa.Properties.Resources.TipLayers);
            this.cmdLayersPopup.Click += new System.EventHandler(this.cmdLayersPopup_Click);
            // 
            // cmdInteractiveTools
            // 
            this.cmdInteractiveTools.BackColor = System.Drawing.Color.Transparent;
            this.cmdInteractiveTools.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.OnHover;
            this.cmdInteractiveTools.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.GradientDown;
            this.cmdInteractiveTools.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.PushButton;
            this.cmdInteractiveTools.Checked = false;
            this.cmdInteractiveTools.CustomDraw = null;
            this.cmdInteractiveTools.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdInteractiveTools.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ShowOnArrow;
            this.cmdInteractiveTools.DropDownControl = null;
            this.cmdInteractiveTools.DropDownMenu = this.menuInteractiveTools;
            this.cmdInteractiveTools.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdInteractiveTools.Image = global::MiraRa.Properties.Resources.InteractiveTools;
            this.cmdInteractiveTools.Location = new System.Drawing.Point(3, 31);
            this.cmdInteractiveTools.Margin = new System.Windows.Forms.Padding(0);
            this.cmdInteractiveTools.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdInteractiveTools.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdInteractiveTools.Name = "cmdInteractiveTools";
            this.cmdInteractiveTools.ShowArrow = true;
            this.cmdInteractiveTools.ShowDisabledBackground = false;
            this.cmdInteractiveTools.Size = new System.Drawing.Size(32, 22);
            this.cmdInteractiveTools.TabIndex = 1;
            this.cmdInteractiveTools.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.MiddleCenter;
            this.superTooltips.SetToolTip(this.cmdInteractiveTools, "$1476 Interactive Tools");
            this.superTooltips.SetToolTipImage(this.cmdInteractiveTools, null);
            this.cmdInteractiveTools.Click += new System.EventHandler(this.cmdToolArrow_Click);
            // 
            // cmdDisplaySettings
            // 
            this.cmdDisplaySettings.BackColor = System.Drawing.Color.Transparent;
            this.cmdDisplaySettings.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.OnHover;
            this.cmdDisplaySettings.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.GradientDown;
            this.cmdDisplaySettings.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.PushButton;
            this.cmdDisplaySettings.Checked = false;
            this.cmdDisplaySettings.CustomDraw = null;
            this.cmdDisplaySettings.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdDisplaySettings.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ShowOnArrow;
            this.cmdDisplaySettings.DropDownControl = null;
            this.cmdDisplaySettings.DropDownMenu = null;
            this.cmdDisplaySettings.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdDisplaySettings.Image = global::MiraRa.Properties.Resources.SettingsDisplay;
            this.cmdDisplaySettings.Location = new System.Drawing.Point(67, 5);
            this.cmdDisplaySettings.Margin = new System.Windows.Forms.Padding(0);
            this.cmdDisplaySettings.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdDisplaySettings.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdDisplaySettings.Name = "cmdDisplaySettings";
            this.cmdDisplaySettings.ShowArrow = true;
            this.cmdDisplaySettings.ShowDisabledBackground = false;
            this.cmdDisplaySettings.Size = new System.Drawing.Size(32, 22);
            this.cmdDisplaySettings.TabIndex = 2;
            this.cmdDisplaySettings.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.MiddleCenter;
            this.superTooltips.SetToolTip(this.cmdDisplaySettings, "$1421 Display Settings");
            this.superTooltips.SetToolTipImage(this.cmdDisplaySettings, null);
            this.cmdDisplaySettings.Click += new System.EventHandler(this.cmdDisplaySettings_Click);
            // 
            // cmdViews
            // 
            this.cmdViews.BackColor = System.Drawing.Color.Transparent;
            this.cmdViews.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.OnHover;
            this.cmdViews.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.GradientDown;
            this.cmdViews.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.PushButton;
            this.cmdViews.Checked = false;
            this.cmdViews.CustomDraw = null;
            this.cmdViews.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdViews.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ShowOnArrow;
            this.cmdViews.DropDownControl = null;
            this.cmdViews.DropDownMenu = null;
            this.cmdViews.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdViews.Image = global::MiraRa.Properties.Resources.ViewManager;
            this.cmdViews.Location = new System.Drawing.Point(67, 31);
            this.cmdViews.Margin = new System.Windows.Forms.Padding(0);
            this.cmdViews.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdViews.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdViews.Name = "cmdViews";
            this.cmdViews.ShowArrow = true;
            this.cmdViews.ShowDisabledBackground = false;
            this.cmdViews.Size = new System.Drawing.Size(32, 22);
            this.cmdViews.TabIndex = 4;
            this.cmdViews.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.MiddleCenter;
            this.superTooltips.SetToolTip(this.cmdViews, "Viewport Manager\nViewports are areas that display different views of your model." +
                    " As you work, you can split the drawing area into one or more adjacent rectangu" +
                    "lar views known as viewports. ");
            this.superTooltips.SetToolTipImage(this.cmdViews, null);
            this.cmdViews.Click += new System.EventHandler(this.cmdViews_Click);
            // 
            // cmdSnapSettings
            // 
            this.cmdSnapSettings.BackColor = System.Drawing.Color.Transparent;
            this.cmdSnapSettings.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.OnHover;
            this.cmdSnapSettings.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.GradientDown;
            this.cmdSnapSettings.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.PushButton;
            this.cmdSnapSettings.Checked = false;
            this.cmdSnapSettings.CustomDraw = null;
            this.cmdSnapSettings.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSnapSettings.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ShowOnArrow;
            this.cmdSnapSettings.DropDownControl = null;
            this.cmdSnapSettings.DropDownMenu = null;
            this.cmdSnapSettings.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSnapSettings.Image = global::MiraRa.Properties.Resources.SettingsSnap;
            this.cmdSnapSettings.Location = new System.Drawing.Point(35, 5);
            this.cmdSnapSettings.Margin = new System.Windows.Forms.Padding(0);
            this.cmdSnapSettings.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdSnapSettings.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdSnapSettings.Name = "cmdSnapSettings";
            this.cmdSnapSettings.ShowArrow = true;
            this.cmdSnapSettings.ShowDisabledBackground = false;
            this.cmdSnapSettings.Size = new System.Drawing.Size(32, 22);
            this.cmdSnapSettings.TabIndex = 4;
            this.cmdSnapSettings.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.MiddleCenter;
            this.superTooltips.SetToolTip(this.cmdSnapSettings, "$1422 Snap Settings");
            this.superTooltips.SetToolTipImage(this.cmdSnapSettings, null);
            this.cmdSnapSettings.Click += new System.EventHandler(this.cmdSnapSettings_Click);
            // 
            // superTooltips
            // 
            this.superTooltips.InitialDelay = 2000;
            this.superTooltips.ShowDelay = 5000;
            // 
            // surface
            // 
            this.surface.BackColor = System.Drawing.Color.White;
            this.surface.ConstrainAngle = false;
            this.surface.ConstrainAngleTo = ((float)(0));
            this.surface.ConstrainDistance = false;
            this.surface.ConstrainDistanceTo = ((double)(0));
            this.surface.CrosshairStyle = MiraRa.CrosshairStyles.Small;
            this.surface.CurrentTool = MiraRa.esgTools.Arrow;
            this.surface.Cursor = System.Windows.Forms.Cursors.Default;
            this.surface.DefaultTool = MiraRa.esgTools.Arrow;
            this.surface.Dock = System.Windows.Forms.DockStyle.Fill;
            this.surface.DoRenderOverride = false;
            this.surface.DrawBorder = true;
            this.surface.Location = new System.Drawing.Point(0, 0);
            this.surface.MenuCommands = this.menuCommands;
            this.surface.MenuGeometries = this.menuGeometries;
            this.surface.MouseWheelMode = MiraRa.MouseZoomModes.CenterMouse;
            this.surface.Name = "surface";
            this.surface.OrthoTolerance = ((float)(45));
            this.surface.RetainTool = false;
            this.surface.ScaleMode = MiraRa.ScaleUnits.Metric;
            this.surface.SelectionBox = false;
            this.surface.ShowAlignmentMarker = false;
            this.surface.ShowAnnotations = true;
            this.surface.ShowAxisLabels = true;
            this.surface.ShowCrossHair = false;
            this.surface.ShowDynamicDimensions = false;
            this.surface.ShowGrid = false;
            this.surface.ShowGridAxis = false;
            this.surface.ShowImages = true;
            this.surface.ShowRulerMarkers = true;
            this.surface.ShowRulers = true;
            this.surface.ShowViewports = true;
            this.surface.Size = new System.Drawing.Size(1092, 397);
            this.surface.SnapGrid = true;
            this.surface.SnapMidPoint = false;
            this.surface.SnapNearest = false;
            this.surface.SnapOrtho = false;
            this.surface.SnapPoint = false;
            this.surface.TabIndex = 0;
            this.surface.TabStop = false;
            this.superTooltips.SetToolTipImage(this.surface, null);
            this.surface.ToolChanged += new System.EventHandler(this.surface_ToolChanged);
            this.surface.SelectionChanged += new MiraRa.SimpleEventHandler(this.surface_SelectionChanged);
            this.surface.Prompt += new MiraRa.StatusMessageArgs(this.surface_Prompt);
            this.surface.PositionChanged += new MiraRa.StatusMessageArgs(this.surface_PositionChanged);
            this.surface.GeometriesChanged += new MiraRa.GeometriesChangedArgs(this.surface_GeometriesChanged);
            this.surface.GeometryDoubleClick += new MiraRa.GeometryDoubleClickDelegate(this.surface_GeometryDoubleClick);
            this.surface.AngleConstraintChanged += new MiraRa.AngleConstraintChangedDelegate(this.surface_AngleConstraintChanged);
            this.surface.DistanceConstraintChanged += new MiraRa.DistanceConstraintChangedDelegate(this.surface_DistanceConstraintChanged);
            this.surface.Click += new System.EventHandler(this.surface_Click);
            // 
            // promptCLI
            // 
            this.promptCLI.BackColor = System.Drawing.Color.White;
            this.promptCLI.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.promptCLI.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.promptCLI.Location = new System.Drawing.Point(0, 397);
            this.promptCLI.MaximumSize = new System.Drawing.Size(5000, 15);
            this.promptCLI.MinimumSize = new System.Drawing.Size(50, 17);
            this.promptCLI.Name = "promptCLI";
            this.promptCLI.Padding = new System.Windows.Forms.Padding(49, 1, 0, 1);
            this.promptCLI.Parameter = "";
            this.promptCLI.Prompt = "Ready";
            this.promptCLI.Size = new System.Drawing.Size(1387, 17);
            this.promptCLI.TabIndex = 2;
            this.superTooltips.SetToolTipImage(this.promptCLI, null);
            this.promptCLI.Visible = false;
            this.promptCLI.CommandEntered += new MiraRa.CommandEnteredDelegate(this.CLIPrompt_CommandEntered);
            this.promptCLI.UnhandledKeyDown += new System.Windows.Forms.KeyEventHandler(this.promptCLI_UnhandledKeyDown);
            // 
            // cmdGeometriesToPolygon
            // 
            this.cmdGeometriesToPolygon.Image = global::MiraRa.Properties.Resources.ConvertToLines;
            this.cmdGeometriesToPolygon.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdGeometriesToPolygon.Name = "cmdGeometriesToPolygon";
            this.cmdGeometriesToPolygon.Size = new System.Drawing.Size(263, 22);
            this.cmdGeometriesToPolygon.Text = "Convert to Polygon";
            this.superTooltips.SetToolTipImage(this.cmdGeometriesToPolygon, null);
            this.cmdGeometriesToPolygon.Click += new System.EventHandler(this.cmdGeometriesToPolygon_Click);
            // 
            // CADSurface
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.surface);
            this.Controls.Add(this.panelGeometryBrowser);
            this.Controls.Add(this.promptCLI);
            this.Controls.Add(this.toolbar);
            this.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CADSurface";
            this.Size = new System.Drawing.Size(1387, 485);
            this.superTooltips.SetToolTipImage(this, null);
            this.Load += new System.EventHandler(this.RenderBox_Load);
            this.Enter += new System.EventHandler(this.RenderBox_Enter);
            this.menuCommands.ResumeLayout(false);
            this.menuGeometries.ResumeLayout(false);
            this.menuAlign.ResumeLayout(false);
            this.menuTransform.ResumeLayout(false);
            this.menuOrdering.ResumeLayout(false);
            this.menuMaterial.ResumeLayout(false);
            this.menuTextScale.ResumeLayout(false);
            this.menuInteractiveTools.ResumeLayout(false);
            this.menuDimension.ResumeLayout(false);
            this.panelGeometryBrowser.ResumeLayout(false);
            this.toolbar.ResumeLayout(false);
            this.panelAids.ResumeLayout(false);
            this.panelAids.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            this.panelStyle.ResumeLayout(false);
            this.panelStyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.panelGeometry.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            this.panelEdit.ResumeLayout(false);
            this.panelSnap.ResumeLayout(false);
            this.panelTools.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
