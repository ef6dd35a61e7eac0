/*
 * Sets the layout, images, tooltips and click handlers for the draw, edit and snap tool buttons.
 */
using System;

using System.Windows.Forms;
using SYTAREX.UI.Services;
using System.Drawing;


namespace MiraRa
{
	public partial class CADSurface : UserControl, IFormatReadout, ILocalize
	{
		#region UI Behavior
		/// <summary>
		/// Assigns properties on existing fields, so every button and panel must be created before
		/// this runs.
		/// </summary>
		private void InitializeComponentPart3()
		{
            this.superTooltips.SetToolTip(this.drawPiecePolyline, "$1306 Draw Piece Polyline");
            this.superTooltips.SetToolTipImage(this.drawPiecePolyline, null);
            this.drawPiecePolyline.Click += new System.EventHandler(this.drawPiecePolyline_Click_1);
            // 
            // drawPieceArc
            // 
            this.drawPieceArc.BackColor = System.Drawing.Color.Transparent;
            this.drawPieceArc.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.drawPieceArc.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.drawPieceArc.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.drawPieceArc.Checked = false;
            this.drawPieceArc.CustomDraw = null;
            this.drawPieceArc.DialogResult = System.Windows.Forms.DialogResult.None;
            this.drawPieceArc.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.drawPieceArc.DropDownControl = null;
            this.drawPieceArc.DropDownMenu = null;
            this.drawPieceArc.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drawPieceArc.Image = global::MiraRa.Properties.Resources.redDrawArc;
            this.drawPieceArc.Location = new System.Drawing.Point(53, 5);
            this.drawPieceArc.Margin = new System.Windows.Forms.Padding(0);
            this.drawPieceArc.MaximumSize = new System.Drawing.Size(200, 22);
            this.drawPieceArc.MinimumSize = new System.Drawing.Size(25, 22);
            this.drawPieceArc.Name = "drawPieceArc";
            this.drawPieceArc.ShowArrow = false;
            this.drawPieceArc.ShowDisabledBackground = true;
            this.drawPieceArc.Size = new System.Drawing.Size(25, 22);
            this.drawPieceArc.TabIndex = 2;
            this.drawPieceArc.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.drawPieceArc, "$1305 Draw piece arc");
            this.superTooltips.SetToolTipImage(this.drawPieceArc, null);
            this.drawPieceArc.Click += new System.EventHandler(this.drawPieceArc_Click);
            // 
            // drawPieceRectangle
            // 
            this.drawPieceRectangle.BackColor = System.Drawing.Color.Transparent;
            this.drawPieceRectangle.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.drawPieceRectangle.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.drawPieceRectangle.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.drawPieceRectangle.Checked = false;
            this.drawPieceRectangle.CustomDraw = null;
            this.drawPieceRectangle.DialogResult = System.Windows.Forms.DialogResult.None;
            this.drawPieceRectangle.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.drawPieceRectangle.DropDownControl = null;
            this.drawPieceRectangle.DropDownMenu = null;
            this.drawPieceRectangle.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drawPieceRectangle.Image = global::MiraRa.Properties.Resources.redToolDrawRectangle;
            this.drawPieceRectangle.Location = new System.Drawing.Point(53, 31);
            this.drawPieceRectangle.Margin = new System.Windows.Forms.Padding(0);
            this.drawPieceRectangle.MaximumSize = new System.Drawing.Size(200, 22);
            this.drawPieceRectangle.MinimumSize = new System.Drawing.Size(25, 22);
            this.drawPieceRectangle.Name = "drawPieceRectangle";
            this.drawPieceRectangle.ShowArrow = false;
            this.drawPieceRectangle.ShowDisabledBackground = true;
            this.drawPieceRectangle.Size = new System.Drawing.Size(25, 22);
            this.drawPieceRectangle.TabIndex = 9;
            this.drawPieceRectangle.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.drawPieceRectangle, "$1319 Draw Piece Rectangle");
            this.superTooltips.SetToolTipImage(this.drawPieceRectangle, null);
            this.drawPieceRectangle.Click += new System.EventHandler(this.drawPieceRectangle_Click_1);
            // 
            // drawCircleGeometry
            // 
            this.drawCircleGeometry.BackColor = System.Drawing.Color.Transparent;
            this.drawCircleGeometry.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.drawCircleGeometry.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.drawCircleGeometry.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.drawCircleGeometry.Checked = false;
            this.drawCircleGeometry.CustomDraw = null;
            this.drawCircleGeometry.DialogResult = System.Windows.Forms.DialogResult.None;
            this.drawCircleGeometry.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.drawCircleGeometry.DropDownControl = null;
            this.drawCircleGeometry.DropDownMenu = null;
            this.drawCircleGeometry.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drawCircleGeometry.Image = global::MiraRa.Properties.Resources.DrawCircle;
            this.drawCircleGeometry.Location = new System.Drawing.Point(86, 31);
            this.drawCircleGeometry.Margin = new System.Windows.Forms.Padding(0);
            this.drawCircleGeometry.MaximumSize = new System.Drawing.Size(200, 22);
            this.drawCircleGeometry.MinimumSize = new System.Drawing.Size(25, 22);
            this.drawCircleGeometry.Name = "drawCircleGeometry";
            this.drawCircleGeometry.ShowArrow = false;
            this.drawCircleGeometry.ShowDisabledBackground = true;
            this.drawCircleGeometry.Size = new System.Drawing.Size(25, 22);
            this.drawCircleGeometry.TabIndex = 10;
            this.drawCircleGeometry.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.drawCircleGeometry, "$1377 Draw Annotation Circle");
            this.superTooltips.SetToolTipImage(this.drawCircleGeometry, null);
            this.drawCircleGeometry.Click += new System.EventHandler(this.drawCircleGeometry_Click);
            // 
            // drawPiecePolygon
            // 
            this.drawPiecePolygon.BackColor = System.Drawing.Color.Transparent;
            this.drawPiecePolygon.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.drawPiecePolygon.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.drawPiecePolygon.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.drawPiecePolygon.Checked = false;
            this.drawPiecePolygon.CustomDraw = null;
            this.drawPiecePolygon.DialogResult = System.Windows.Forms.DialogResult.None;
            this.drawPiecePolygon.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.drawPiecePolygon.DropDownControl = null;
            this.drawPiecePolygon.DropDownMenu = null;
            this.drawPiecePolygon.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drawPiecePolygon.Image = global::MiraRa.Properties.Resources.DrawPiecePolygon;
            this.drawPiecePolygon.Location = new System.Drawing.Point(28, 31);
            this.drawPiecePolygon.Margin = new System.Windows.Forms.Padding(0);
            this.drawPiecePolygon.MaximumSize = new System.Drawing.Size(200, 22);
            this.drawPiecePolygon.MinimumSize = new System.Drawing.Size(25, 22);
            this.drawPiecePolygon.Name = "drawPiecePolygon";
            this.drawPiecePolygon.ShowArrow = false;
            this.drawPiecePolygon.ShowDisabledBackground = true;
            this.drawPiecePolygon.Size = new System.Drawing.Size(25, 22);
            this.drawPiecePolygon.TabIndex = 8;
            this.drawPiecePolygon.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.drawPiecePolygon, "$1320 Draw Polygon");
            this.superTooltips.SetToolTipImage(this.drawPiecePolygon, null);
            this.drawPiecePolygon.Click += new System.EventHandler(this.drawPiecePolygon_Click);
            // 
            // drawPolyline
            // 
            this.drawPolyline.BackColor = System.Drawing.Color.Transparent;
            this.drawPolyline.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.drawPolyline.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.drawPolyline.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.drawPolyline.Checked = false;
            this.drawPolyline.CustomDraw = null;
            this.drawPolyline.DialogResult = System.Windows.Forms.DialogResult.None;
            this.drawPolyline.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.drawPolyline.DropDownControl = null;
            this.drawPolyline.DropDownMenu = null;
            this.drawPolyline.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drawPolyline.Image = global::MiraRa.Properties.Resources.tbbToolDrawPolyline;
            this.drawPolyline.Location = new System.Drawing.Point(111, 5);
            this.drawPolyline.Margin = new System.Windows.Forms.Padding(0);
            this.drawPolyline.MaximumSize = new System.Drawing.Size(200, 22);
            this.drawPolyline.MinimumSize = new System.Drawing.Size(25, 22);
            this.drawPolyline.Name = "drawPolyline";
            this.drawPolyline.ShowArrow = false;
            this.drawPolyline.ShowDisabledBackground = true;
            this.drawPolyline.Size = new System.Drawing.Size(25, 22);
            this.drawPolyline.TabIndex = 4;
            this.drawPolyline.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.drawPolyline, "$1311 Draw Annotation Polyline");
            this.superTooltips.SetToolTipImage(this.drawPolyline, null);
            this.drawPolyline.Click += new System.EventHandler(this.drawPolyline_Click_1);
            // 
            // drawArc
            // 
            this.drawArc.BackColor = System.Drawing.Color.Transparent;
            this.drawArc.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.drawArc.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.drawArc.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.drawArc.Checked = false;
            this.drawArc.CustomDraw = null;
            this.drawArc.DialogResult = System.Windows.Forms.DialogResult.None;
            this.drawArc.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.drawArc.DropDownControl = null;
            this.drawArc.DropDownMenu = null;
            this.drawArc.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drawArc.Image = global::MiraRa.Properties.Resources.GeometriesDrawArc;
            this.drawArc.Location = new System.Drawing.Point(136, 5);
            this.drawArc.Margin = new System.Windows.Forms.Padding(0);
            this.drawArc.MaximumSize = new System.Drawing.Size(200, 22);
            this.drawArc.MinimumSize = new System.Drawing.Size(25, 22);
            this.drawArc.Name = "drawArc";
            this.drawArc.ShowArrow = false;
            this.drawArc.ShowDisabledBackground = true;
            this.drawArc.Size = new System.Drawing.Size(25, 22);
            this.drawArc.TabIndex = 5;
            this.drawArc.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.drawArc, "$1315 Draw Annotation Arc");
            this.superTooltips.SetToolTipImage(this.drawArc, null);
            this.drawArc.Click += new System.EventHandler(this.drawArc_Click);
            // 
            // drawPieceCircleGeometry
            // 
            this.drawPieceCircleGeometry.BackColor = System.Drawing.Color.Transparent;
            this.drawPieceCircleGeometry.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.drawPieceCircleGeometry.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.drawPieceCircleGeometry.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.drawPieceCircleGeometry.Checked = false;
            this.drawPieceCircleGeometry.CustomDraw = null;
            this.drawPieceCircleGeometry.DialogResult = System.Windows.Forms.DialogResult.None;
            this.drawPieceCircleGeometry.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.drawPieceCircleGeometry.DropDownControl = null;
            this.drawPieceCircleGeometry.DropDownMenu = null;
            this.drawPieceCircleGeometry.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drawPieceCircleGeometry.Image = global::MiraRa.Properties.Resources.DrawPieceCircle;
            this.drawPieceCircleGeometry.Location = new System.Drawing.Point(3, 31);
            this.drawPieceCircleGeometry.Margin = new System.Windows.Forms.Padding(0);
            this.drawPieceCircleGeometry.MaximumSize = new System.Drawing.Size(200, 22);
            this.drawPieceCircleGeometry.MinimumSize = new System.Drawing.Size(25, 22);
            this.drawPieceCircleGeometry.Name = "drawPieceCircleGeometry";
            this.drawPieceCircleGeometry.ShowArrow = false;
            this.drawPieceCircleGeometry.ShowDisabledBackground = true;
            this.drawPieceCircleGeometry.Size = new System.Drawing.Size(25, 22);
            this.drawPieceCircleGeometry.TabIndex = 7;
            this.drawPieceCircleGeometry.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.drawPieceCircleGeometry, "$1376 Draw Piece Circle");
            this.superTooltips.SetToolTipImage(this.drawPieceCircleGeometry, null);
            this.drawPieceCircleGeometry.Click += new System.EventHandler(this.drawPieceCircleGeometry_Click);
            // 
            // drawRectangle
            // 
            this.drawRectangle.BackColor = System.Drawing.Color.Transparent;
            this.drawRectangle.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.drawRectangle.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.drawRectangle.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.drawRectangle.Checked = false;
            this.drawRectangle.CustomDraw = null;
            this.drawRectangle.DialogResult = System.Windows.Forms.DialogResult.None;
            this.drawRectangle.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.drawRectangle.DropDownControl = null;
            this.drawRectangle.DropDownMenu = null;
            this.drawRectangle.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drawRectangle.Image = global::MiraRa.Properties.Resources.tbbToolDrawRectangle;
            this.drawRectangle.Location = new System.Drawing.Point(136, 31);
            this.drawRectangle.Margin = new System.Windows.Forms.Padding(0);
            this.drawRectangle.MaximumSize = new System.Drawing.Size(200, 22);
            this.drawRectangle.MinimumSize = new System.Drawing.Size(25, 22);
            this.drawRectangle.Name = "drawRectangle";
            this.drawRectangle.ShowArrow = false;
            this.drawRectangle.ShowDisabledBackground = true;
            this.drawRectangle.Size = new System.Drawing.Size(25, 22);
            this.drawRectangle.TabIndex = 12;
            this.drawRectangle.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.drawRectangle, "$1308 Draw Annotation Rectangle");
            this.superTooltips.SetToolTipImage(this.drawRectangle, null);
            this.drawRectangle.Click += new System.EventHandler(this.drawRectangle_Click_1);
            // 
            // drawText
            // 
            this.drawText.BackColor = System.Drawing.Color.Transparent;
            this.drawText.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.drawText.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Image;
            this.drawText.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.drawText.Checked = false;
            this.drawText.CustomDraw = null;
            this.drawText.DialogResult = System.Windows.Forms.DialogResult.None;
            this.drawText.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.drawText.DropDownControl = null;
            this.drawText.DropDownMenu = null;
            this.drawText.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drawText.Image = global::MiraRa.Properties.Resources.tbbToolDrawText;
            this.drawText.Location = new System.Drawing.Point(161, 31);
            this.drawText.Margin = new System.Windows.Forms.Padding(0);
            this.drawText.MaximumSize = new System.Drawing.Size(200, 22);
            this.drawText.MinimumSize = new System.Drawing.Size(25, 22);
            this.drawText.Name = "drawText";
            this.drawText.ShowArrow = false;
            this.drawText.ShowDisabledBackground = true;
            this.drawText.Size = new System.Drawing.Size(25, 22);
            this.drawText.TabIndex = 13;
            this.drawText.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.drawText, "$1310 Draw Annotation Text");
            this.superTooltips.SetToolTipImage(this.drawText, null);
            this.drawText.Click += new System.EventHandler(this.drawText_Click);
            // 
            // drawPolygon
            // 
            this.drawPolygon.BackColor = System.Drawing.Color.Transparent;
            this.drawPolygon.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.drawPolygon.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.drawPolygon.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.drawPolygon.Checked = false;
            this.drawPolygon.CustomDraw = null;
            this.drawPolygon.DialogResult = System.Windows.Forms.DialogResult.None;
            this.drawPolygon.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.drawPolygon.DropDownControl = null;
            this.drawPolygon.DropDownMenu = null;
            this.drawPolygon.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drawPolygon.Image = global::MiraRa.Properties.Resources.DrawPolygon;
            this.drawPolygon.Location = new System.Drawing.Point(111, 31);
            this.drawPolygon.Margin = new System.Windows.Forms.Padding(0);
            this.drawPolygon.MaximumSize = new System.Drawing.Size(200, 22);
            this.drawPolygon.MinimumSize = new System.Drawing.Size(25, 22);
            this.drawPolygon.Name = "drawPolygon";
            this.drawPolygon.ShowArrow = false;
            this.drawPolygon.ShowDisabledBackground = true;
            this.drawPolygon.Size = new System.Drawing.Size(25, 22);
            this.drawPolygon.TabIndex = 11;
            this.drawPolygon.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.drawPolygon, "$1312 Draw Annotation Polygon");
            this.superTooltips.SetToolTipImage(this.drawPolygon, null);
            this.drawPolygon.Click += new System.EventHandler(this.drawPolygon_Click);
            // 
            // drawDimLinear
            // 
            this.drawDimLinear.BackColor = System.Drawing.Color.Transparent;
            this.drawDimLinear.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.drawDimLinear.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.drawDimLinear.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.drawDimLinear.Checked = false;
            this.drawDimLinear.CustomDraw = null;
            this.drawDimLinear.DialogResult = System.Windows.Forms.DialogResult.None;
            this.drawDimLinear.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.drawDimLinear.DropDownControl = null;
            this.drawDimLinear.DropDownMenu = this.menuDimension;
            this.drawDimLinear.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drawDimLinear.Image = global::MiraRa.Properties.Resources.tbbToolDrawDimension;
            this.drawDimLinear.Location = new System.Drawing.Point(161, 5);
            this.drawDimLinear.Margin = new System.Windows.Forms.Padding(0);
            this.drawDimLinear.MaximumSize = new System.Drawing.Size(200, 22);
            this.drawDimLinear.MinimumSize = new System.Drawing.Size(25, 22);
            this.drawDimLinear.Name = "drawDimLinear";
            this.drawDimLinear.ShowArrow = true;
            this.drawDimLinear.ShowDisabledBackground = true;
            this.drawDimLinear.Size = new System.Drawing.Size(34, 22);
            this.drawDimLinear.TabIndex = 6;
            this.drawDimLinear.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.drawDimLinear, "$1477 Draw Dimensions");
            this.superTooltips.SetToolTipImage(this.drawDimLinear, null);

            //
            // panelEdit
            //
            this.panelEdit.AllowRename = false;
            this.panelEdit.BorderColor = System.Drawing.Color.DimGray;
            this.panelEdit.Controls.Add(this.editGeometriesGroup);
            this.panelEdit.Controls.Add(this.editGeometriesUnGroup);
            this.panelEdit.Controls.Add(this.cmdAddGeometry);
            this.panelEdit.Controls.Add(this.editGeometriesPaste);
            this.panelEdit.Controls.Add(this.editGeometriesCut);
            this.panelEdit.Controls.Add(this.editGeometriesCopy);
            this.panelEdit.Controls.Add(this.editGeometriesOrder);
            this.panelEdit.Controls.Add(this.editGeometriesTransform);
            this.panelEdit.Controls.Add(this.editGeometriesDelete);
            this.panelEdit.Controls.Add(this.editGeometriesAlign);
            this.panelEdit.Controls.Add(this.editGeometriesClone);
            this.panelEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEdit.FillGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelEdit.FillGradientStart = System.Drawing.Color.White;
            this.panelEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelEdit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panelEdit.Location = new System.Drawing.Point(233, 0);
            this.panelEdit.Margin = new System.Windows.Forms.Padding(0);
            this.panelEdit.MaximumSize = new System.Drawing.Size(2333, 85);
            this.panelEdit.MinimumSize = new System.Drawing.Size(29, 25);
            this.panelEdit.Name = "panelEdit";
            this.panelEdit.Padding = new System.Windows.Forms.Padding(3, 3, 3, 16);
            this.panelEdit.ShowCaption = true;
            this.panelEdit.ShowOptionButton = false;
            this.panelEdit.Size = new System.Drawing.Size(158, 71);
            this.panelEdit.Style = SYTAREX.UI.Plastic.ToolGroup.ToolGroupStyles.Office2007;
            this.panelEdit.TabIndex = 2;
            this.panelEdit.Text = "$1380 Edit";
            this.panelEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelEdit.TextShadow = false;
            this.superTooltips.SetToolTip(this.panelEdit, "$1379 Edit Tools");
            this.superTooltips.SetToolTipImage(this.panelEdit, null);

            //
            // editGeometriesGroup
            //
            this.editGeometriesGroup.BackColor = System.Drawing.Color.Transparent;
            this.editGeometriesGroup.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.editGeometriesGroup.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.editGeometriesGroup.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.editGeometriesGroup.Checked = false;
            this.editGeometriesGroup.CustomDraw = null;
            this.editGeometriesGroup.DialogResult = System.Windows.Forms.DialogResult.None;
            this.editGeometriesGroup.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.editGeometriesGroup.DropDownControl = null;
            this.editGeometriesGroup.DropDownMenu = null;
            this.editGeometriesGroup.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.editGeometriesGroup.Image = global::MiraRa.Properties.Resources.Group;
            this.editGeometriesGroup.Location = new System.Drawing.Point(107, 31);
            this.editGeometriesGroup.Margin = new System.Windows.Forms.Padding(0);
            this.editGeometriesGroup.MaximumSize = new System.Drawing.Size(200, 22);
            this.editGeometriesGroup.MinimumSize = new System.Drawing.Size(24, 22);
            this.editGeometriesGroup.Name = "editGeometriesGroup";
            this.editGeometriesGroup.ShowArrow = false;
            this.editGeometriesGroup.ShowDisabledBackground = false;
            this.editGeometriesGroup.Size = new System.Drawing.Size(24, 22);
            this.editGeometriesGroup.TabIndex = 10;
            this.editGeometriesGroup.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.editGeometriesGroup, "$1365 Group");
            this.superTooltips.SetToolTipImage(this.editGeometriesGroup, null);
            this.editGeometriesGroup.Click += new System.EventHandler(this.cmdGeometriesGroup_Click);
            // 
            // editGeometriesUnGroup
            // 
            this.editGeometriesUnGroup.BackColor = System.Drawing.Color.Transparent;
            this.editGeometriesUnGroup.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.editGeometriesUnGroup.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.editGeometriesUnGroup.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.editGeometriesUnGroup.Checked = false;
            this.editGeometriesUnGroup.CustomDraw = null;
            this.editGeometriesUnGroup.DialogResult = System.Windows.Forms.DialogResult.None;
            this.editGeometriesUnGroup.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.editGeometriesUnGroup.DropDownControl = null;
            this.editGeometriesUnGroup.DropDownMenu = null;
            this.editGeometriesUnGroup.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.editGeometriesUnGroup.Image = global::MiraRa.Properties.Resources.Group_un;
            this.editGeometriesUnGroup.Location = new System.Drawing.Point(131, 31);
            this.editGeometriesUnGroup.Margin = new System.Windows.Forms.Padding(0);
            this.editGeometriesUnGroup.MaximumSize = new System.Drawing.Size(200, 22);
            this.editGeometriesUnGroup.MinimumSize = new System.Drawing.Size(24, 22);
            this.editGeometriesUnGroup.Name = "editGeometriesUnGroup";
            this.editGeometriesUnGroup.ShowArrow = false;
            this.editGeometriesUnGroup.ShowDisabledBackground = false;
            this.editGeometriesUnGroup.Size = new System.Drawing.Size(24, 22);
            this.editGeometriesUnGroup.TabIndex = 11;
            this.editGeometriesUnGroup.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.editGeometriesUnGroup, "$1366 Un-Group");
            this.superTooltips.SetToolTipImage(this.editGeometriesUnGroup, null);
            this.editGeometriesUnGroup.Click += new System.EventHandler(this.cmdGeometriesUnGroup_Click);

            // 
            // cmdAddGeometry
            // 
            this.cmdAddGeometry.BackColor = System.Drawing.Color.Transparent;
            this.cmdAddGeometry.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.cmdAddGeometry.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.cmdAddGeometry.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.cmdAddGeometry.Checked = false;
            this.cmdAddGeometry.CustomDraw = null;
            this.cmdAddGeometry.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdAddGeometry.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.cmdAddGeometry.DropDownControl = null;
            this.cmdAddGeometry.DropDownMenu = null;
            this.cmdAddGeometry.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdAddGeometry.Image = global::MiraRa.Properties.Resources.AddGeometry;
            this.cmdAddGeometry.Location = new System.Drawing.Point(3, 5);
            this.cmdAddGeometry.Margin = new System.Windows.Forms.Padding(0);
            this.cmdAddGeometry.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdAddGeometry.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdAddGeometry.Name = "cmdAddGeometry";
            this.cmdAddGeometry.ShowArrow = true;
            this.cmdAddGeometry.ShowDisabledBackground = false;
            this.cmdAddGeometry.Size = new System.Drawing.Size(30, 22);
            this.cmdAddGeometry.TabIndex = 0;
            this.cmdAddGeometry.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.cmdAddGeometry, "$1342 Add Geometry");
            this.superTooltips.SetToolTipImage(this.cmdAddGeometry, null);
            this.cmdAddGeometry.Click += new System.EventHandler(this.cmdAddGeometry_Click);
            // 
            // editGeometriesPaste
            // 
            this.editGeometriesPaste.BackColor = System.Drawing.Color.Transparent;
            this.editGeometriesPaste.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.editGeometriesPaste.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.editGeometriesPaste.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.editGeometriesPaste.Checked = false;
            this.editGeometriesPaste.CustomDraw = null;
            this.editGeometriesPaste.DialogResult = System.Windows.Forms.DialogResult.None;
            this.editGeometriesPaste.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.editGeometriesPaste.DropDownControl = null;
            this.editGeometriesPaste.DropDownMenu = null;
            this.editGeometriesPaste.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editGeometriesPaste.Image = global::MiraRa.Properties.Resources.EditPaste;
            this.editGeometriesPaste.Location = new System.Drawing.Point(131, 5);
            this.editGeometriesPaste.Margin = new System.Windows.Forms.Padding(0);
            this.editGeometriesPaste.MaximumSize = new System.Drawing.Size(200, 22);
            this.editGeometriesPaste.MinimumSize = new System.Drawing.Size(24, 22);
            this.editGeometriesPaste.Name = "editGeometriesPaste";
            this.editGeometriesPaste.ShowArrow = false;
            this.editGeometriesPaste.ShowDisabledBackground = false;
            this.editGeometriesPaste.Size = new System.Drawing.Size(25, 22);
            this.editGeometriesPaste.TabIndex = 5;
            this.editGeometriesPaste.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.editGeometriesPaste, "$1373 Paste");
            this.superTooltips.SetToolTipImage(this.editGeometriesPaste, null);
            this.editGeometriesPaste.Click += new System.EventHandler(this.cmdEditPaste_Click);
            // 
            // editGeometriesCut
            // 
            this.editGeometriesCut.BackColor = System.Drawing.Color.Transparent;
            this.editGeometriesCut.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.editGeometriesCut.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.editGeometriesCut.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.editGeometriesCut.Checked = false;
            this.editGeometriesCut.CustomDraw = null;
            this.editGeometriesCut.DialogResult = System.Windows.Forms.DialogResult.None;
            this.editGeometriesCut.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.editGeometriesCut.DropDownControl = null;
            this.editGeometriesCut.DropDownMenu = null;
            this.editGeometriesCut.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editGeometriesCut.Image = global::MiraRa.Properties.Resources.EditCut;
            this.editGeometriesCut.Location = new System.Drawing.Point(81, 5);
            this.editGeometriesCut.Margin = new System.Windows.Forms.Padding(0);
            this.editGeometriesCut.MaximumSize = new System.Drawing.Size(200, 22);
            this.editGeometriesCut.MinimumSize = new System.Drawing.Size(24, 22);
            this.editGeometriesCut.Name = "editGeometriesCut";
            this.editGeometriesCut.ShowArrow = false;
            this.editGeometriesCut.ShowDisabledBackground = false;
            this.editGeometriesCut.Size = new System.Drawing.Size(25, 22);
            this.editGeometriesCut.TabIndex = 3;
            this.editGeometriesCut.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.editGeometriesCut, "$1371 Cut");
            this.superTooltips.SetToolTipImage(this.editGeometriesCut, null);
            this.editGeometriesCut.Click += new System.EventHandler(this.cmdEditCut_Click);
            // 
            // editGeometriesCopy
            // 
            this.editGeometriesCopy.BackColor = System.Drawing.Color.Transparent;
            this.editGeometriesCopy.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.editGeometriesCopy.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.editGeometriesCopy.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.editGeometriesCopy.Checked = false;
            this.editGeometriesCopy.CustomDraw = null;
            this.editGeometriesCopy.DialogResult = System.Windows.Forms.DialogResult.None;
            this.editGeometriesCopy.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.editGeometriesCopy.DropDownControl = null;
            this.editGeometriesCopy.DropDownMenu = null;
            this.editGeometriesCopy.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editGeometriesCopy.Image = global::MiraRa.Properties.Resources.EditCopy;
            this.editGeometriesCopy.Location = new System.Drawing.Point(106, 5);
            this.editGeometriesCopy.Margin = new System.Windows.Forms.Padding(0);
            this.editGeometriesCopy.MaximumSize = new System.Drawing.Size(200, 22);
            this.editGeometriesCopy.MinimumSize = new System.Drawing.Size(24, 22);
            this.editGeometriesCopy.Name = "editGeometriesCopy";
            this.editGeometriesCopy.ShowArrow = false;
            this.editGeometriesCopy.ShowDisabledBackground = false;
            this.editGeometriesCopy.Size = new System.Drawing.Size(25, 22);
            this.editGeometriesCopy.TabIndex = 4;
            this.editGeometriesCopy.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.editGeometriesCopy, "$1372 Copy");
            this.superTooltips.SetToolTipImage(this.editGeometriesCopy, null);
            this.editGeometriesCopy.Click += new System.EventHandler(this.cmdEditCopy_Click);
            // 
            // editGeometriesOrder
            // 
            this.editGeometriesOrder.BackColor = System.Drawing.Color.Transparent;
            this.editGeometriesOrder.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.editGeometriesOrder.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.editGeometriesOrder.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.editGeometriesOrder.Checked = false;
            this.editGeometriesOrder.CustomDraw = null;
            this.editGeometriesOrder.DialogResult = System.Windows.Forms.DialogResult.None;
            this.editGeometriesOrder.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.editGeometriesOrder.DropDownControl = null;
            this.editGeometriesOrder.DropDownMenu = null;
            this.editGeometriesOrder.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.editGeometriesOrder.Image = global::MiraRa.Properties.Resources.ToFront;
            this.editGeometriesOrder.Location = new System.Drawing.Point(3, 31);
            this.editGeometriesOrder.Margin = new System.Windows.Forms.Padding(0);
            this.editGeometriesOrder.MaximumSize = new System.Drawing.Size(200, 22);
            this.editGeometriesOrder.MinimumSize = new System.Drawing.Size(24, 22);
            this.editGeometriesOrder.Name = "editGeometriesOrder";
            this.editGeometriesOrder.ShowArrow = false;
            this.editGeometriesOrder.ShowDisabledBackground = false;
            this.editGeometriesOrder.Size = new System.Drawing.Size(24, 22);
            this.editGeometriesOrder.TabIndex = 6;
            this.editGeometriesOrder.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.editGeometriesOrder, "$1508 Ordering");
            this.superTooltips.SetToolTipImage(this.editGeometriesOrder, null);
            this.editGeometriesOrder.Click += new System.EventHandler(this.editGeometriesOrder_Click);
            // 
            // editGeometriesTransform
            // 
            this.editGeometriesTransform.BackColor = System.Drawing.Color.Transparent;
            this.editGeometriesTransform.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.editGeometriesTransform.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.editGeometriesTransform.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.editGeometriesTransform.Checked = false;
            this.editGeometriesTransform.CustomDraw = null;
            this.editGeometriesTransform.DialogResult = System.Windows.Forms.DialogResult.None;
            this.editGeometriesTransform.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.editGeometriesTransform.DropDownControl = null;
            this.editGeometriesTransform.DropDownMenu = null;
            this.editGeometriesTransform.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.editGeometriesTransform.Image = global::MiraRa.Properties.Resources.Transform;
            this.editGeometriesTransform.Location = new System.Drawing.Point(27, 31);
            this.editGeometriesTransform.Margin = new System.Windows.Forms.Padding(0);
            this.editGeometriesTransform.MaximumSize = new System.Drawing.Size(200, 22);
            this.editGeometriesTransform.MinimumSize = new System.Drawing.Size(24, 22);
            this.editGeometriesTransform.Name = "editGeometriesTransform";
            this.editGeometriesTransform.ShowArrow = false;
            this.editGeometriesTransform.ShowDisabledBackground = false;
            this.editGeometriesTransform.Size = new System.Drawing.Size(24, 22);
            this.editGeometriesTransform.TabIndex = 8;
            this.editGeometriesTransform.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.editGeometriesTransform, "$1510 Transform");
            this.superTooltips.SetToolTipImage(this.editGeometriesTransform, null);
            this.editGeometriesTransform.Click += new System.EventHandler(this.editGeometriesTransform_Click);
            // 
            // editGeometriesDelete
            // 
            this.editGeometriesDelete.BackColor = System.Drawing.Color.Transparent;
            this.editGeometriesDelete.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.editGeometriesDelete.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.editGeometriesDelete.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.editGeometriesDelete.Checked = false;
            this.editGeometriesDelete.CustomDraw = null;
            this.editGeometriesDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.editGeometriesDelete.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.editGeometriesDelete.DropDownControl = null;
            this.editGeometriesDelete.DropDownMenu = null;
            this.editGeometriesDelete.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.editGeometriesDelete.Image = global::MiraRa.Properties.Resources.tbbDeleteGraphic;
            this.editGeometriesDelete.Location = new System.Drawing.Point(33, 5);
            this.editGeometriesDelete.Margin = new System.Windows.Forms.Padding(0);
            this.editGeometriesDelete.MaximumSize = new System.Drawing.Size(200, 22);
            this.editGeometriesDelete.MinimumSize = new System.Drawing.Size(24, 22);
            this.editGeometriesDelete.Name = "editGeometriesDelete";
            this.editGeometriesDelete.ShowArrow = false;
            this.editGeometriesDelete.ShowDisabledBackground = false;
            this.editGeometriesDelete.Size = new System.Drawing.Size(24, 22);
            this.editGeometriesDelete.TabIndex = 1;
            this.editGeometriesDelete.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.editGeometriesDelete, "$1329 Delete");
            this.superTooltips.SetToolTipImage(this.editGeometriesDelete, null);
            this.editGeometriesDelete.Click += new System.EventHandler(this.cmdGeometriesDeleteSelected_Click);
            // 
            // editGeometriesAlign
            // 
            this.editGeometriesAlign.BackColor = System.Drawing.Color.Transparent;
            this.editGeometriesAlign.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.editGeometriesAlign.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.editGeometriesAlign.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.editGeometriesAlign.Checked = false;
            this.editGeometriesAlign.CustomDraw = null;
            this.editGeometriesAlign.DialogResult = System.Windows.Forms.DialogResult.None;
            this.editGeometriesAlign.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.editGeometriesAlign.DropDownControl = null;
            this.editGeometriesAlign.DropDownMenu = null;
            this.editGeometriesAlign.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.editGeometriesAlign.Image = global::MiraRa.Properties.Resources.Align;
            this.editGeometriesAlign.Location = new System.Drawing.Point(51, 31);
            this.editGeometriesAlign.Margin = new System.Windows.Forms.Padding(0);
            this.editGeometriesAlign.MaximumSize = new System.Drawing.Size(200, 22);
            this.editGeometriesAlign.MinimumSize = new System.Drawing.Size(24, 22);
            this.editGeometriesAlign.Name = "editGeometriesAlign";
            this.editGeometriesAlign.ShowArrow = false;
            this.editGeometriesAlign.ShowDisabledBackground = false;
            this.editGeometriesAlign.Size = new System.Drawing.Size(24, 22);
            this.editGeometriesAlign.TabIndex = 9;
            this.editGeometriesAlign.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.editGeometriesAlign, "$1509 Alignment");
            this.superTooltips.SetToolTipImage(this.editGeometriesAlign, null);
            this.editGeometriesAlign.Click += new System.EventHandler(this.editGeometriesAlign_Click);
            // 
            // editGeometriesClone
            // 
            this.editGeometriesClone.BackColor = System.Drawing.Color.Transparent;
            this.editGeometriesClone.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.editGeometriesClone.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.editGeometriesClone.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.editGeometriesClone.Checked = false;
            this.editGeometriesClone.CustomDraw = null;
            this.editGeometriesClone.DialogResult = System.Windows.Forms.DialogResult.None;
            this.editGeometriesClone.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.editGeometriesClone.DropDownControl = null;
            this.editGeometriesClone.DropDownMenu = null;
            this.editGeometriesClone.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.editGeometriesClone.Image = global::MiraRa.Properties.Resources.GeometriesClone;
            this.editGeometriesClone.Location = new System.Drawing.Point(57, 5);
            this.editGeometriesClone.Margin = new System.Windows.Forms.Padding(0);
            this.editGeometriesClone.MaximumSize = new System.Drawing.Size(200, 22);
            this.editGeometriesClone.MinimumSize = new System.Drawing.Size(24, 22);
            this.editGeometriesClone.Name = "editGeometriesClone";
            this.editGeometriesClone.ShowArrow = false;
            this.editGeometriesClone.ShowDisabledBackground = false;
            this.editGeometriesClone.Size = new System.Drawing.Size(24, 22);
            this.editGeometriesClone.TabIndex = 2;
            this.editGeometriesClone.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.editGeometriesClone, "$1330 Clone");
            this.superTooltips.SetToolTipImage(this.editGeometriesClone, null);
            this.editGeometriesClone.Click += new System.EventHandler(this.cloneSelectedToolStripMenuItem_Click);

            //
            // panelSnap
            //
            this.panelSnap.AllowRename = false;
            this.panelSnap.BorderColor = System.Drawing.Color.DimGray;
            this.panelSnap.Controls.Add(this.cmdSnapOrtho);
            this.panelSnap.Controls.Add(this.cmdSnapGrid);
            this.panelSnap.Controls.Add(this.cmdSnapAlign);
            this.panelSnap.Controls.Add(this.cmdSnapNearest);
            this.panelSnap.Controls.Add(this.cmdSnapPoint);
            this.panelSnap.Controls.Add(this.cmdSnapMidpoint);
            this.panelSnap.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSnap.FillGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelSnap.FillGradientStart = System.Drawing.Color.White;
            this.panelSnap.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSnap.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panelSnap.Location = new System.Drawing.Point(152, 0);
            this.panelSnap.Margin = new System.Windows.Forms.Padding(0);
            this.panelSnap.MaximumSize = new System.Drawing.Size(2333, 85);
            this.panelSnap.MinimumSize = new System.Drawing.Size(29, 15);
            this.panelSnap.Name = "panelSnap";
            this.panelSnap.Padding = new System.Windows.Forms.Padding(3, 3, 3, 16);
            this.panelSnap.ShowCaption = true;
            this.panelSnap.ShowOptionButton = false;
            this.panelSnap.Size = new System.Drawing.Size(81, 71);
            this.panelSnap.Style = SYTAREX.UI.Plastic.ToolGroup.ToolGroupStyles.Office2007;
            this.panelSnap.TabIndex = 1;
            this.panelSnap.Text = "$1389 Snap";
            this.panelSnap.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelSnap.TextShadow = false;
            this.superTooltips.SetToolTipImage(this.panelSnap, null);
            // 
            // cmdSnapOrtho
            // 
            this.cmdSnapOrtho.BackColor = System.Drawing.Color.Transparent;
            this.cmdSnapOrtho.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.cmdSnapOrtho.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.cmdSnapOrtho.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Check;
            this.cmdSnapOrtho.Checked = false;
            this.cmdSnapOrtho.CustomDraw = null;
            this.cmdSnapOrtho.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSnapOrtho.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.cmdSnapOrtho.DropDownControl = null;
            this.cmdSnapOrtho.DropDownMenu = null;
            this.cmdSnapOrtho.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSnapOrtho.Image = global::MiraRa.Properties.Resources.SnapOrtho;
            this.cmdSnapOrtho.Location = new System.Drawing.Point(3, 31);
            this.cmdSnapOrtho.Margin = new System.Windows.Forms.Padding(0);
            this.cmdSnapOrtho.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdSnapOrtho.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdSnapOrtho.Name = "cmdSnapOrtho";
            this.cmdSnapOrtho.ShowArrow = false;
            this.cmdSnapOrtho.ShowDisabledBackground = true;
            this.cmdSnapOrtho.Size = new System.Drawing.Size(24, 22);
            this.cmdSnapOrtho.TabIndex = 3;
            this.cmdSnapOrtho.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
            this.superTooltips.SetToolTip(this.cmdSnapOrtho, "$1363 Ortho Snap");
            this.superTooltips.SetToolTipImage(this.cmdSnapOrtho, null);
            this.cmdSnapOrtho.Click += new System.EventHandler(this.cmdSnapOrtho_Click);
            // 
            // cmdSnapGrid
            // 
            this.cmdSnapGrid.BackColor = System.Drawing.Color.Transparent;
            this.cmdSnapGrid.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Colored;
            this.cmdSnapGrid.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.cmdSnapGrid.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Check;
            this.cmdSnapGrid.Checked = false;
            this.cmdSnapGrid.CustomDraw = null;
            this.cmdSnapGrid.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSnapGrid.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.cmdSnapGrid.DropDownControl = null;
            this.cmdSnapGrid.DropDownMenu = null;
            this.cmdSnapGrid.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSnapGrid.Image = global::MiraRa.Properties.Resources.SnapGrid;
            this.cmdSnapGrid.Location = new System.Drawing.Point(53, 31);
            this.cmdSnapGrid.Margin = new System.Windows.Forms.Padding(0);
            this.cmdSnapGrid.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdSnapGrid.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdSnapGrid.Name = "cmdSnapGrid";
            this.cmdSnapGrid.ShowArrow = false;
            this.cmdSnapGrid.ShowDisabledBackground = true;
        }
		#endregion
    }
}
