/*
 * Draws a probe's beamsets as a clickable list and turns clicks into edits on that list. In
 * vertical mode the beamsets are stacked rows; in horizontal mode they are tabs whose width
 * depends on their text. DoLayout stores each beamset's BeamsetListItemRegion and the rectangles
 * of the quick-add and add buttons. Painting and hit-testing both read those stored rectangles, so
 * layout must run again after the collection or the control size changes. Mouse handlers record
 * the last pointer position and the pressed state, then invalidate so OnPaint can draw hover and
 * pressed states. A right-click stores the clicked beamset for the context menu's handlers, and
 * most edits end by marking the document changed and asking the controller to render.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZennoRia.UTObjects.Base;
using ZennoRia.PA;
using SYTAREX.UI;
using SYTAREX.UI.Popups;
using ZennoRia.Properties;
using SYTAREX.UI.Plastic;
using SYTAREX.UI.Services;
using System.Xml.Serialization;
using SYTAREX.Services;

namespace ZennoRia.UTObjects.PhasedArray.Beamsets
{
	public class BeamsetList : Control
	{
		private PAProbe _probe;
		/// <summary>
		/// Last pointer position in client coordinates. Point.Empty means the pointer has left, so
		/// every hover and click test checks for Empty before calling Contains.
		/// </summary>
		private Point _ptLastMouse;
		/// <summary>
		/// Set only by horizontal layout: the right edge of the last tab minus one, which is the
		/// add button plus all tabs.
		/// </summary>
		public int DisplayWidth;

		/// <summary>
		/// Vertical-mode add button at the bottom-left, set by DoLayout; RectAddBeamset is the
		/// fixed horizontal-mode counterpart.
		/// </summary>
		private Rectangle _rectAddBeamset;
		private bool IsMouseDown;

		
		/// <summary>
		/// Target of the context menu commands and of renaming; set by a right-click or by
		/// RenameBeamset.
		/// </summary>
		private PABeamset _selectedBeamset;
		/// <summary>
		/// Keeps a row drawn as hovered while the context menu is open; cleared when the menu
		/// closes.
		/// </summary>
		private PABeamset _hilightBeamset;
		/// <summary>
		/// Created on the first rename and reused after that.
		/// </summary>
		private TextBox _textBoxRename;
		private IContainer components = null;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem cmdBeamsetProperties;
		private System.Windows.Forms.ToolStripMenuItem cmdBeamsetVisible;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem cmdCloneBeamset;
		private System.Windows.Forms.ToolStripMenuItem cmdDeleteBeamset;
		private System.Windows.Forms.ToolStripMenuItem cmdRename;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem cmdMoveUp;
		private System.Windows.Forms.ToolStripMenuItem cmdMoveDown;
		private System.Windows.Forms.ToolStripMenuItem cmdAutoRename;

		private BeamsetListDisplayModes _BeamsetListDisplayMode = BeamsetListDisplayModes.Vertical;
		/// <summary>
		/// Vertical layout sets this to the bottom of the last row plus 22 for the bottom strip;
		/// for example, 3 rows of 19 px give 57 + 22 = 79.
		/// </summary>
		internal int DisplayHeight = 16;
		/// <summary>
		/// DoLayout writes each item's Region, and painting and clicking read it.
		/// </summary>
		private List<BeamsetListQuickAddItem> _BeamsetListQuickAddItems = BeamsetListQuickAddItem.ItemList;
		
		public BeamsetList()
		{
			// Every mouse move invalidates the whole control, so painting is double-buffered and a
			// resize redraws everything.
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			InitializeComponent();
	
			StaticLocalization.LocalizeControls(this);
			StaticLocalization.LocalizeComponents(components);
			// Under Mono a ContextMenuStrip built with a container is not added to it.
			StaticLocalization.LocalizeControls(contextMenu);
		}
		public PAProbe Probe
		{
			get { return _probe; }
			set { _probe = value; }
		}
		public enum BeamsetListDisplayModes
		{
			Vertical, Horizontal
		}
		public BeamsetListDisplayModes DisplayMode
		{
			get	{ return this._BeamsetListDisplayMode; }
			set	{ this._BeamsetListDisplayMode = value; }
		}
		private bool IsVertical
		{
			get	{ return this._BeamsetListDisplayMode == BeamsetListDisplayModes.Vertical;}
		}
		/// <summary>
		/// Assigns the regions that painting and hit-testing depend on; it does nothing until a
		/// probe is set.
		/// </summary>
		public void DoLayout()
		{
			if (Probe == null) return;

			if (IsVertical)
			{
				// Rows are 19 px high and one pixel narrower than the control, so they fit inside
				// the border drawn by PaintVertical.
				Rectangle rectItem = new Rectangle(0, 0, this.Width - 1, 19);
				if (Probe == null) return;
				foreach (PABeamset b in this.Probe.Beamsets)
				{
					b.BeamsetListItemRegion = rectItem;
					rectItem.Y = rectItem.Bottom;
				}
				DisplayHeight = rectItem.Y + 22;
				rectItem.X = Width;
				// Quick-add glyphs are placed right to left from the right edge, 4 px apart and 3
				// px above the bottom; for example, with width 200 and 16 px glyphs the X
				// positions are 180, then 160.
				foreach (BeamsetListQuickAddItem qa in _BeamsetListQuickAddItems)
				{
					rectItem = new Rectangle(rectItem.X - qa.Glyph.Width -4, Height - qa.Glyph.Height-3,
						qa.Glyph.Width, qa.Glyph.Height);
					qa.Region = rectItem;
				}
				_rectAddBeamset = new Rectangle(1, Height - 21, 94, 20);
				
			}
			else
			{
				// A Graphics is needed so each beamset can measure its tab width; tabs start at
				// the right edge of the 23 px add button.
				using (Graphics g = Graphics.FromHwnd(this.Handle))
				{
					Rectangle rectItem = new Rectangle(RectAddBeamset.Right, 0, 20, 20);
					foreach (PABeamset b in this.Probe.Beamsets)
					{
						rectItem.Width = b.HorizontalWidth(g, this);
						b.BeamsetListItemRegion = rectItem;
						rectItem.X = rectItem.Right;
					}

					DisplayWidth = rectItem.X - 1;
				}
			}
		}
		private Rectangle RectAddBeamset
		{
			// A new rectangle is returned on each read, so this is a fixed 23x21 box at the
			// top-left.
			get { return new Rectangle(0, 0, 23, 21); }
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (IsVertical) PaintVertical(e);
			else PaintHorizontal(e);
		}
		protected void PaintVertical(PaintEventArgs e)
		{
			Rectangle r = this.ClientRectangle;
			// The rectangle is shrunk so DrawRectangle's right and bottom edges stay inside the
			// client area.
			r.Width--;
			r.Height--;

			e.Graphics.FillRectangle(Brushes.WhiteSmoke, r);

			// Paint background box for quick add items and add
			GraphicsExtenders.DrawBox(e.Graphics, new Rectangle(0, this.Height-20, this.Width, 20), 
				Color.Gainsboro, Color.WhiteSmoke, Color.Empty, 0.0f, 90);

			e.Graphics.DrawRectangle(Pens.Black, r);

			if (_probe != null)
			{
				foreach (PABeamset b in Probe.Beamsets)
				{
					// A row is drawn highlighted when the pointer is over it or when it is the
					// beamset the open context menu belongs to.
					b.PaintVertical(e.Graphics, this,
						(_ptLastMouse != Point.Empty && b.BeamsetListItemRegion.Contains(_ptLastMouse)) || _hilightBeamset == b, true, this.Enabled);
				}
			}
			foreach (BeamsetListQuickAddItem qa in _BeamsetListQuickAddItems)
			{
				if (_ptLastMouse != Point.Empty && qa.Region.Contains(_ptLastMouse))
				{
					Rectangle rGradient = qa.Region;
					rGradient.Inflate(2, 2);
					PlasticGradientRenderer.DrawGradientRectangle(e.Graphics, rGradient, PlasticGradientRenderer.ColorsSelected, ButtonBorders.All);
					e.Graphics.DrawImage(qa.Glyph, qa.Region.Location);
				}
				else
				{
					e.Graphics.DrawImage(qa.Glyph, qa.Region.Location);
				}
			}
			if (_ptLastMouse != Point.Empty && _rectAddBeamset.Contains(_ptLastMouse))
			{
				PlasticGradientRenderer.DrawGradientRectangle(e.Graphics, _rectAddBeamset, 
					PlasticGradientRenderer.ColorsSelected, ButtonBorders.All);
				e.Graphics.DrawImage(Resources.BeamSetAdd, _rectAddBeamset.X+2, _rectAddBeamset.Y+1);
			}
			else
			{
				e.Graphics.DrawImage(Resources.BeamSetAdd, _rectAddBeamset.X+2, _rectAddBeamset.Y+1);
			}

			// The label starts 20 px to the right of the add button's left edge, just past its
			// icon.
			using (StringFormat sfmt = GraphicsExtenders.FormatFromContentAlignment(ContentAlignment.MiddleLeft))
			{
				Rectangle rRightAlign = _rectAddBeamset;
				rRightAlign.X += 20;
				rRightAlign.Y += 1;
				e.Graphics.DrawString("Add Beamset  ", new Font(this.Font.Name, 8, FontStyle.Regular),
					Brushes.Black, rRightAlign, sfmt);
			}

		}
		protected void PaintHorizontal(PaintEventArgs e)
		{
			Rectangle r = this.ClientRectangle;
			// The box is inset 2 px on each side, then moved one pixel right, and it loses one
			// pixel of height.
			r.Inflate(-2, 0);
			r.X++;
			r.Height--;

			GraphicsExtenders.DrawBox(e.Graphics, r, Color.Gainsboro, Color.WhiteSmoke, Color.Gray, 0.0f, 90);

			if (_probe != null)
			{
				if (Probe.Beamsets.Count == 0)
				{
					// The hint text is shifted past the add button so it reads as pointing at it.
					r.X = r.X + RectAddBeamset.Width;
					e.Graphics.DrawString("< Click here to add beamsets", Font, Brushes.DimGray, r,
						GraphicsExtenders.FormatFromContentAlignment(ContentAlignment.MiddleLeft));
				}
				else 
				{
					// Layout runs on every paint so tab widths follow label changes made
					// elsewhere.
					this.DoLayout();
					foreach (PABeamset b in Probe.Beamsets)
					{
						b.PaintVertical(e.Graphics, this, 
							(_ptLastMouse != Point.Empty && b.BeamsetListItemRegion.Contains(_ptLastMouse)) || _hilightBeamset == b, false, this.Enabled);
					}
				}
			}
			// The add button has normal, hover and pressed looks when enabled, and a greyed-out
			// look when disabled.
			if (this.Enabled)
			{
				if (_ptLastMouse != Point.Empty && RectAddBeamset.Contains(_ptLastMouse))
				{
					if (IsMouseDown)
					{
						PlasticGradientRenderer.DrawGradientRectangle(e.Graphics, RectAddBeamset, PlasticGradientRenderer.ColorsPressed, ButtonBorders.Left);
					}
					else
					{
						PlasticGradientRenderer.DrawGradientRectangle(e.Graphics, RectAddBeamset, PlasticGradientRenderer.ColorsSelected, ButtonBorders.Left);
					}
				}
				else
				{
					PlasticGradientRenderer.DrawGradientRectangle(e.Graphics, RectAddBeamset, PlasticGradientRenderer.ColorsEnabledNormal, ButtonBorders.Left);
				}
				e.Graphics.DrawImage(Resources.BeamSetAdd, RectAddBeamset.X + 3, RectAddBeamset.Y + 3);
			}
			else
			{
				PlasticGradientRenderer.DrawGradientRectangle(e.Graphics, RectAddBeamset, PlasticGradientRenderer.ColorsDisabled, ButtonBorders.Left);
				ControlPaint.DrawImageDisabled(e.Graphics, Resources.BeamSetAdd, RectAddBeamset.X + 3, RectAddBeamset.Y + 3, Color.Gray);

			}
		}

		/// <summary>
		/// Returns the first beamset whose stored region contains the point, or null; Probe must
		/// not be null.
		/// </summary>
		private PABeamset GetBeamsetAt(Point Location)
		{
			foreach (PABeamset b in Probe.Beamsets)
			{
				if (b.BeamsetListItemRegion.Contains(Location)) return b;
			}
			return null;
		}
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Vertical rows and the bottom strip depend on Width and Height, so the regions are
			// recomputed.
			DoLayout();
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			IsMouseDown = true;
			Invalidate();
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			IsMouseDown = false;
			Invalidate();
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			_ptLastMouse = e.Location;
			Invalidate();
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			_ptLastMouse = Point.Empty;
			Invalidate();
		}
		/// <summary>
		/// Checks run in a fixed order: the add and quick-add buttons, then the buttons inside the
		/// clicked row, then a plain left or right click on the row. Each step that handles the
		/// click returns early.
		/// </summary>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			PABeamset selectedBeamset = GetBeamsetAt(e.Location);

			if (IsVertical)
			{
				// The Parent's type decides which host gets the add request: the properties popup
				// or the side panel. In horizontal mode the host is PAProbeEditPanel.
				if (Parent is PAProbePropertiesPopup)
				{
					if (_ptLastMouse != Point.Empty && _rectAddBeamset.Contains(_ptLastMouse))
					{
						((Parent as PAProbePropertiesPopup)).ShowAddBeamset();
						return;
					}
					else if (_ptLastMouse != Point.Empty)
					{
						foreach (BeamsetListQuickAddItem qa in _BeamsetListQuickAddItems)
						{
							if (qa.Region.Contains(_ptLastMouse))
							{
								((Parent as PAProbePropertiesPopup)).AddBeamset(qa.BeamsetType);
								return;
							}
						}
					}
				}
				else
				{
					if (_ptLastMouse != Point.Empty && _rectAddBeamset.Contains(_ptLastMouse))
					{
						((Parent as PAProbeEditSidePanel)).ShowAddBeamset();
						return;
					}
					else if (_ptLastMouse != Point.Empty)
					{
						foreach (BeamsetListQuickAddItem qa in _BeamsetListQuickAddItems)
						{
							if (qa.Region.Contains(_ptLastMouse))
							{
								((Parent as PAProbeEditSidePanel)).AddBeamset(qa.BeamsetType);
								return;
							}
						}
					}
				}
			}
			else
			{
				if (_ptLastMouse != Point.Empty && RectAddBeamset.Contains(_ptLastMouse))
				{
					(Parent as PAProbeEditPanel).ShowAddBeamset();
					return;
				} 
			}

			if (selectedBeamset != null)
			{
				// The visibility button works in both modes; the remove, up and down buttons are
				// checked only in vertical mode.
				if (selectedBeamset.BeamsetListItemVisibleButtonRect.Contains(e.Location))
				{
					selectedBeamset.DisplayOnDrawing = !selectedBeamset.DisplayOnDrawing;
					selectedBeamset.UpdateProperties();
					Invalidate();
					RequestRender();
					return;
				}
				else if (IsVertical)
				{
					if (selectedBeamset.BeamsetListItemRemoveButtonRect.Contains(e.Location))
					{
						DeleteBeamset(selectedBeamset);
						return;
					}
					else if (selectedBeamset.BeamsetListItemUpButtonRect.Contains(e.Location))
					{
						MoveBeamsetUp(selectedBeamset);
						return;
					}
					else if (selectedBeamset.BeamsetListItemDownButtonRect.Contains(e.Location))
					{
						MoveBeamsetDown(selectedBeamset);
						return;
					}
				}
			}

			if (selectedBeamset != null)
			{
				// A left click opens the beamset's properties; a right click opens the context
				// menu.
				if (e.Button == MouseButtons.Left) ShowBeamsetProperties(selectedBeamset);
				else if (e.Button == MouseButtons.Right)
				{
					// Setting both fields keeps the row highlighted while the menu is open. The
					// bounds check paused here is resumed in contextMenu_Closed.
					_selectedBeamset = _hilightBeamset = selectedBeamset;
					SuspendBoundsCheck();
					// Export Focal Laws is hidden for FMC and reference beamsets.
					cmdExportFocalLaws.Visible = !(selectedBeamset is PABeamsetFMC) && !(selectedBeamset is PABeamsetReference);
					contextMenu.Show(PointToScreen(e.Location));
				}
			}
		}
		private void SuspendBoundsCheck()
		{
			// Does nothing unless the Parent is a PAProbePropertiesPopup; ResumeBoundsCheck below
			// works the same way.
			if (Parent is PAProbePropertiesPopup) (Parent as PAProbePropertiesPopup).SuspendBoundsCheck();
		}
		private void ResumeBoundsCheck()
		{
			if (Parent is PAProbePropertiesPopup) (Parent as PAProbePropertiesPopup).ResumeBoundsCheck();
		}
		private void RequestRender()
		{
			// The document is marked as changed before rendering is requested.
			Document.Changed = true;
			Controller.RequestRender();
		}
		private void LayoutProbeBoxes()
		{
			// Only a ProbePanel parent re-lays out its probe boxes.
			if (Parent is ProbePanel) (Parent as ProbePanel).LayoutProbeBoxes();
		}
		private void ShowBeamsetProperties(PABeamset beamset)
		{
			// The properties popup is anchored at the Parent's bottom-left corner in screen
			// coordinates; the controller then closes the probe property popovers.
			beamset.ShowProperties(Parent.PointToScreen(new Point(0, Parent.Height)));
			Controller.CloseProbePropertyPopovers();
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// <summary>
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmdBeamsetProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.cmdExportFocalLaws = new System.Windows.Forms.ToolStripMenuItem();
			this.cmdBeamsetVisible = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.cmdCloneBeamset = new System.Windows.Forms.ToolStripMenuItem();
			this.cmdDeleteBeamset = new System.Windows.Forms.ToolStripMenuItem();
			this.cmdRename = new System.Windows.Forms.ToolStripMenuItem();
			this.cmdAutoRename = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.cmdMoveUp = new System.Windows.Forms.ToolStripMenuItem();
			this.cmdMoveDown = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdBeamsetProperties,
            this.cmdExportFocalLaws,
            this.cmdBeamsetVisible,
            this.toolStripSeparator1,
            this.cmdCloneBeamset,
            this.cmdDeleteBeamset,
            this.cmdRename,
            this.cmdAutoRename,
            this.toolStripSeparator2,
            this.cmdMoveUp,
            this.cmdMoveDown});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new System.Drawing.Size(218, 214);
			this.contextMenu.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.contextMenu_Closed);
			// 
			// cmdBeamsetProperties
			// 
			this.cmdBeamsetProperties.Image = global::ZennoRia.Properties.Resources.BeamProperties;
			this.cmdBeamsetProperties.Name = "cmdBeamsetProperties";
			this.cmdBeamsetProperties.Size = new System.Drawing.Size(217, 22);
			this.cmdBeamsetProperties.Text = "$1244 Configure Beamset...";
			this.cmdBeamsetProperties.Click += new System.EventHandler(this.cmdBeamsetProperties_Click);
			// 
			// cmdExportFocalLaws
			// 
			this.cmdExportFocalLaws.Image = global::ZennoRia.Properties.Resources.SaveFocalLaw;
			this.cmdExportFocalLaws.Name = "cmdExportFocalLaws";
			this.cmdExportFocalLaws.Size = new System.Drawing.Size(217, 22);
			this.cmdExportFocalLaws.Text = "$2158 Export Focal Laws";
			this.cmdExportFocalLaws.Click += new System.EventHandler(this.cmdExportFocalLaws_Click);
			// 
			// cmdBeamsetVisible
			// 
			this.cmdBeamsetVisible.Image = global::ZennoRia.Properties.Resources.BeamsetVisible;
			this.cmdBeamsetVisible.Name = "cmdBeamsetVisible";
			this.cmdBeamsetVisible.Size = new System.Drawing.Size(217, 22);
			this.cmdBeamsetVisible.Text = "$1245 Beamset Visible";
			this.cmdBeamsetVisible.Click += new System.EventHandler(this.cmdBeamsetVisible_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(214, 6);
			// 
			// cmdCloneBeamset
			// 
			this.cmdCloneBeamset.Image = global::ZennoRia.Properties.Resources.CloneBeamset;
			this.cmdCloneBeamset.Name = "cmdCloneBeamset";
			this.cmdCloneBeamset.Size = new System.Drawing.Size(217, 22);
			this.cmdCloneBeamset.Text = "$1246 Clone Beamset";
			this.cmdCloneBeamset.Click += new System.EventHandler(this.cmdCloneBeamset_Click);
			// 
			// cmdDeleteBeamset
			// 
			this.cmdDeleteBeamset.Image = global::ZennoRia.Properties.Resources.BeamSetDelete;
			this.cmdDeleteBeamset.Name = "cmdDeleteBeamset";
			this.cmdDeleteBeamset.Size = new System.Drawing.Size(217, 22);
			this.cmdDeleteBeamset.Text = "$1247 Delete Beamset";
			this.cmdDeleteBeamset.Click += new System.EventHandler(this.cmdDeleteBeamset_Click);
			// 
			// cmdRename
			// 
			this.cmdRename.Image = global::ZennoRia.Properties.Resources.Rename;
			this.cmdRename.Name = "cmdRename";
			this.cmdRename.Size = new System.Drawing.Size(217, 22);
			this.cmdRename.Text = "$1567 Rename";
			this.cmdRename.Click += new System.EventHandler(this.cmdRename_Click);
			// 
			// cmdAutoRename
			// 
			this.cmdAutoRename.Image = global::ZennoRia.Properties.Resources.AutoRename;
			this.cmdAutoRename.Name = "cmdAutoRename";
			this.cmdAutoRename.Size = new System.Drawing.Size(217, 22);
			this.cmdAutoRename.Text = "Auto Rename";
			this.cmdAutoRename.Click += new System.EventHandler(this.cmdAutoRename_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(214, 6);
			// 
			// cmdMoveUp
			// 
			this.cmdMoveUp.Image = global::ZennoRia.Properties.Resources.MoveUp;
			this.cmdMoveUp.Name = "cmdMoveUp";
			this.cmdMoveUp.Size = new System.Drawing.Size(217, 22);
			this.cmdMoveUp.Text = "Move Up";
			this.cmdMoveUp.Click += new System.EventHandler(this.cmdMoveUp_Click);
			// 
			// cmdMoveDown
			// 
			this.cmdMoveDown.Image = global::ZennoRia.Properties.Resources.MoveDown;
			this.cmdMoveDown.Name = "cmdMoveDown";
			this.cmdMoveDown.Size = new System.Drawing.Size(217, 22);
			this.cmdMoveDown.Text = "Move Down";
			this.cmdMoveDown.Click += new System.EventHandler(this.cmdMoveDown_Click);
			// 
			// BeamsetList
			// 
			this.Size = new System.Drawing.Size(307, 144);
			this.contextMenu.ResumeLayout(false);
			this.ResumeLayout(false);

		}



		private void contextMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			// Ends the highlight set by the right-click and lets the popup check its bounds again.
			this._hilightBeamset = null;
			this.ResumeBoundsCheck();
			Invalidate();
		}

		private void cmdBeamsetVisible_Click(object sender, EventArgs e)
		{
			// Does the same as the row's visibility button, but acts on the beamset stored by the
			// right-click.
			_selectedBeamset.DisplayOnDrawing = !_selectedBeamset.DisplayOnDrawing;
			_selectedBeamset.UpdateProperties();
			Invalidate();
			RequestRender();
		}

		private void cmdBeamsetProperties_Click(object sender, EventArgs e)
		{
			if (!Enabled) return;
			ShowBeamsetProperties(_selectedBeamset);
		}

		private void cmdCloneBeamset_Click(object sender, EventArgs e)
		{
			if (!Enabled) return;
			// The clone is added at the end of the list and its properties are opened right away.
			PABeamset newBeamset = _selectedBeamset.Clone();
			_probe.Beamsets.Add(newBeamset);
			ShowBeamsetProperties(newBeamset);
			LayoutProbeBoxes();
			Invalidate();
			RequestRender();
		}

		private void cmdDeleteBeamset_Click(object sender, EventArgs e)
		{
			if (!Enabled) return;
			DeleteBeamset(_selectedBeamset);
			// Cleared so later menu commands do not act on the beamset just deleted.
			_selectedBeamset = null;
		}
		/// <summary>
		/// When the delete-confirmation option is on, a ProbePropertiesPopup parent is closed first
		/// and then the user is asked. Any answer but OK leaves the beamset in place.
		/// </summary>
		public void DeleteBeamset(PABeamset beamset)
		{
			if (!Enabled) return;
			if (Controller.Options.PromptDeleteProbe)
			{
				if (this.Parent is ProbePropertiesPopup) (this.Parent as ProbePropertiesPopup).ClosePopover();
				if (VerboseMessageBox.Show(StaticLocalization.GetLocalizedString("$1637 Are you sure you want to delete the selected beamset?"),
					StaticLocalization.GetLocalizedString("$1247 Delete Beamset"), MessageBoxIcon.Question, 
					StaticLocalization.GetLocalizedString("$1240 Delete"), StaticLocalization.GetLocalizedString("$1241 Don't Delete")) != DialogResult.OK) return;
			}

			// The beamset's own Delete runs before it is taken out of the probe's collection.
			beamset.Delete();
			_probe.Beamsets.Remove(beamset);
			DoLayout();
			LayoutProbeBoxes();
			Invalidate();
			RequestRender();
		}

		private void cmdRename_Click(object sender, EventArgs e)
		{
			if (!Enabled) return;
			RenameBeamset(_selectedBeamset);
		}
		/// <summary>
		/// Places the rename text box over the label and vertically centres it in the row. For
		/// example, a row with top 38 and height 19 and a 14 px box give 38 + 9 - 7 = 40.
		/// </summary>
		private void RenameBeamset(PABeamset beamset)
		{
			_selectedBeamset = beamset;
			if (_textBoxRename == null)
			{
				_textBoxRename = new TextBox();
				_textBoxRename.BorderStyle = BorderStyle.None;
				_textBoxRename.Parent = this;
				// Losing focus hides the box without saving, the same as pressing Escape.
				_textBoxRename.LostFocus += new EventHandler(CancelRename);
				_textBoxRename.KeyDown += new KeyEventHandler(TextBoxRenameKeyDown);
				_textBoxRename.Font = this.Font;
			}
			SuspendBoundsCheck();
			_textBoxRename.Location = _selectedBeamset.BeamsetListItemLabelRect.Location;
			_textBoxRename.Size = _selectedBeamset.BeamsetListItemLabelRect.Size;
			_textBoxRename.Text = _selectedBeamset.Label;
			_textBoxRename.Top = _selectedBeamset.BeamsetListItemRegion.Top + _selectedBeamset.BeamsetListItemRegion.Height / 2 - _textBoxRename.Height / 2;
			_textBoxRename.Visible = true;
			_textBoxRename.Focus();
		}
		private void CancelRename(object sender, EventArgs e)
		{
			_textBoxRename.Visible = false;
			ResumeBoundsCheck();
		}
		/// <summary>
		/// Enter saves the text as the label, hides the box and refreshes the view; Escape only
		/// hides the box. The cast works because this handler is attached as a KeyEventHandler.
		/// </summary>
		private void TextBoxRenameKeyDown(object sender, EventArgs e)
		{
			if (((KeyEventArgs)e).KeyCode == Keys.Return)
			{
				_selectedBeamset.Label = _textBoxRename.Text;
				this.CancelRename(sender, e);
				LayoutProbeBoxes();
				Invalidate();
				RequestRender();
			}
			if (((KeyEventArgs)e).KeyCode == Keys.Escape) this.CancelRename(sender, e);
		}

		private void cmdMoveDown_Click(object sender, EventArgs e)
		{
			MoveBeamsetDown(_selectedBeamset);
		}

		private void cmdMoveUp_Click(object sender, EventArgs e)
		{
			MoveBeamsetUp(_selectedBeamset);
		}

		/// <summary>
		/// Takes the beamset out and puts it back one place earlier; for example, index 2 becomes
		/// index 1. The first beamset, or one not in the list, stays where it is.
		/// </summary>
		public void MoveBeamsetUp(PABeamset beamset)
		{
			int index = _probe.Beamsets.IndexOf(beamset);
			if (_probe.Beamsets.Count > 1 && index > 0)
			{
				_probe.Beamsets.Remove(beamset);
				_probe.Beamsets.Insert(index-1, beamset);
				DoLayout();
				Invalidate();
				RequestRender();
			}
		}
		/// <summary>
		/// Takes the beamset out and puts it back one place later; for example, index 1 of 3
		/// becomes index 2. The last beamset stays where it is.
		/// </summary>
		public void MoveBeamsetDown(PABeamset beamset)
		{
			int index = _probe.Beamsets.IndexOf(beamset);
			if (_probe.Beamsets.Count > 1 && index < (_probe.Beamsets.Count-1))
			{
				_probe.Beamsets.Remove(beamset);
				_probe.Beamsets.Insert(index+1, beamset);
				DoLayout();
				Invalidate();
				RequestRender();
			}
		}

		private void cmdAutoRename_Click(object sender, EventArgs e)
		{
			AutoRenameBeamset(_selectedBeamset);
		}
		/// <summary>
		/// Replaces the label with the beamset's generated label and renders again.
		/// </summary>
		public void AutoRenameBeamset(PABeamset beamset)
		{
			beamset.Label = beamset.AutoLabel();
			this.Invalidate();
			RequestRender();
		}
		#endregion

		/// <summary>
		/// Its visibility is set on each right-click, depending on the clicked beamset's type.
		/// </summary>
		public ToolStripMenuItem cmdExportFocalLaws;

		private void cmdExportFocalLaws_Click(object sender, EventArgs e)
		{
			// Acts on the beamset stored by the right-click that opened the menu.
			_selectedBeamset.SaveFocalLaw();
		}
	}
}
