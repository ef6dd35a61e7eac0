using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using SYTAREX.Services;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Popups;

namespace MiraRa.Controls
{
    /// <summary>
    /// Represents a tree of layers and their geometries.  This tree is interactive and a user 
    /// can select or rename one of the geometries.
    /// </summary>
    public class GeometryTree : PopupContentUserControl
    {
        RenderSurface _Surface;
        GeometryTreeNode _grfMouseOver;
        GeometryTreeNode _nodeRename;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="RenderSurface">Surface who's geometries will be listed for selection in the treee</param>
        public GeometryTree(RenderSurface RenderSurface)
        {
            _Surface = RenderSurface;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeometryTree));
            this.plasticToolStrip1 = new SYTAREX.UI.Plastic.PlasticToolStrip();
            this.tree = new SYTAREX.UI.Graphite.GraphiteTree();
            this.SuspendLayout();
            // 
            // plasticToolStrip1
            // 
            this.plasticToolStrip1.AutoSize = false;
            this.plasticToolStrip1.ClickThrough = true;
            this.plasticToolStrip1.Font = new System.Drawing.Font("Calibri", 10F);
            this.plasticToolStrip1.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.plasticToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.plasticToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.plasticToolStrip1.Name = "plasticToolStrip1";
            this.plasticToolStrip1.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Silver;
            this.plasticToolStrip1.OverrideBackground = false;
            this.plasticToolStrip1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.plasticToolStrip1.ShowButtonAlways = false;
            this.plasticToolStrip1.ShowDropButtonAlways = false;
            this.plasticToolStrip1.Size = new System.Drawing.Size(238, 30);
            this.plasticToolStrip1.SuppressHighlighting = false;
            this.plasticToolStrip1.TabIndex = 0;
            this.plasticToolStrip1.Text = "plasticToolStrip1";
            this.plasticToolStrip1.Visible = false;
            // 
            // tree
            // 
            this.tree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tree.CheckBoxes = true;
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.tree.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,   ((byte)(0)));
            this.tree.GlyphChecked = ((System.Drawing.Bitmap)(resources.GetObject("tree.GlyphChecked")));
            this.tree.GlyphUnChecked = ((System.Drawing.Bitmap)(resources.GetObject("tree.GlyphUnChecked")));
            this.tree.HilightBackground = System.Drawing.Color.RoyalBlue;
            this.tree.HilightText = System.Drawing.Color.White;
            this.tree.ImageIndex = 0;
            this.tree.Location = new System.Drawing.Point(0, 0);
            this.tree.Name = "tree";
            this.tree.SelectedImageIndex = 0;
            this.tree.Selecting = false;
            this.tree.Size = new System.Drawing.Size(238, 339);
            this.tree.TabIndex = 1;
            this.tree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tree_AfterLabelEdit);
            this.tree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterCheck);
            this.tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
            this.tree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tree_NodeMouseClick);
            this.tree.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tree_NodeMouseDoubleClick);
            this.tree.MouseLeave += new System.EventHandler(this.tree_MouseLeave);
            this.tree.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tree_MouseMove);
            // 
            // GeometryTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tree);
            this.Controls.Add(this.plasticToolStrip1);
            this.Name = "GeometryTree";
            this.Size = new System.Drawing.Size(238, 339);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Loads the list of layers and their geometries
        /// </summary>
        public void LoadTree()
        {
            // Layout is suspended while the whole tree is rebuilt and expanded, then resumed once.
            tree.SuspendLayout();

            //Clear
            tree.Clear();

            //Add all layers
            TreeImageNode nodeLayer;
            foreach (esgLayer layer in _Surface.Layers)
            {
                // Layer nodes are plain image nodes, so the check, select and rename handlers skip
                // them.
                nodeLayer = new TreeImageNode(layer.Name, Properties.Resources.Layers);
                tree.Nodes.Add(nodeLayer);

                //Recursively add geometries for this layer
                AddGeometries(nodeLayer, layer);
            }

            tree.ExpandAll();
            tree.ResumeLayout();
        }

        /// <summary>
        /// Adds a list of geometries to a root node
        /// </summary>
        /// <param name="nodeRoot">Root node for geometries</param>
        /// <param name="geometries">List of geometries</param>
        private void AddGeometries(TreeNode nodeRoot, IEnumerable<esgGraphic> geometries)
        {
            GeometryTreeNode nodeGeo;

            //Add all geometries
            foreach (esgGraphic geo in geometries)
            {
                //Add node
                nodeGeo = new GeometryTreeNode(geo);
                nodeRoot.Nodes.Add(nodeGeo);

                //If this is a group add subgeometries
                if (geo is esgGroup)
                {
                    //Rescursively add geometries 
                    AddGeometries(nodeGeo, ((esgGroup)geo)._Graphics);
                }
            }
        }

        /// <summary>
        /// Updates the selection state of all nodes
        /// </summary>
        /// <param name="parent"></param>
        private void RefreshNoteState(TreeNodeCollection parent = null)
        {
            if (parent == null) parent = tree.Nodes;

            foreach (TreeNode node in parent)
            {
                if (node is GeometryTreeNode)
                {
                    GeometryTreeNode geonode = (GeometryTreeNode)node;
                    geonode.Checked = geonode.Geometry.Selected;
                }

                //Recursively process
                RefreshNoteState(node.Nodes);
            }
        }

        /// <summary>
        /// Clears selection on all nodes
        /// </summary>
        /// <param name="parent"></param>
        private void ClearSelection(TreeNodeCollection parent = null)
        {
            if (parent == null) parent = tree.Nodes;

            foreach (TreeNode node in parent)
            {
                if (node is GeometryTreeNode) ((GeometryTreeNode)node).Selected = false;

                //Recursively process
                ClearSelection(node.Nodes);
            }
        }

        //Processes mouse click event
        private void tree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }

        //Processes after check event
        private void tree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            //Process this event
            if (e.Node is GeometryTreeNode)
            {
                GeometryTreeNode geonode = (GeometryTreeNode)e.Node;

                // The flag is flipped rather than copied from Checked, so it stays in step only
                // while each check change arrives here once and the geometry still holds the value
                // from before the change.
                geonode.Geometry.Selected = !geonode.Geometry.Selected;

                //Update surface
                _Surface.RefreshDrawing();
            }
        }

        //Process mouse move event on the tree hilighting the node that the mouse is over
        private void tree_MouseMove(object sender, MouseEventArgs e)
        {
            TreeViewHitTestInfo panel = tree.HitTest(e.Location);

            //Hilight if over a node
            if (panel.Node != null && panel.Node is GeometryTreeNode)
            {
                SetHilightNode((GeometryTreeNode)panel.Node);
            }
        }

        /// <summary>
        /// Sets the hovered over tree node (and resets if null), hilighting the associated geometry
        /// </summary>
        /// <param name="node">Node that the mouse is over, or null if mouse is over no nodes</param>
        private void SetHilightNode(GeometryTreeNode node)
        {
            //If the mouse isn't over any tree nodes set the hilight state to false for all nodes who's hilight state is true
            if (node == null)
            {
                if (_grfMouseOver != null)
                {
                    _grfMouseOver.Geometry._Hilighted = false;
                    _Surface.RefreshDrawing();
                }
            }
            else
            {
                // The previous geometry is unhighlighted first, so at most one geometry is
                // highlighted at a time.
                if (_grfMouseOver != null)
                    _grfMouseOver.Geometry._Hilighted = false;

                _grfMouseOver = node;

                _grfMouseOver.Geometry._Hilighted = true;
                _Surface.RefreshDrawing();
            }
        }

        //Process mouse leave event on tree
        private void tree_MouseLeave(object sender, EventArgs e)
        {
            SetHilightNode(null);
        }

        //Process after select event on the tree
        private void tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            //If not geometry do nothing
            if (e.Node is GeometryTreeNode)
            {
                // A click replaces the whole selection: every ticked geometry is cleared before
                // this one is selected.
                ClearSelection();
                ((GeometryTreeNode)e.Node).Selected = true;

                _Surface.RefreshDrawing();

                //Clear the selected mode in the tree itself
                tree.SelectedNode = null;
            }
        }

        //Process mouse double click event on a tree node, for geometry only enabling renaming
        private void tree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            _nodeRename = e.Node as GeometryTreeNode;
            if (_nodeRename == null) return;
            // The edit starts from the geometry's name rather than from the shown text, which may
            // be the bracketed type placeholder.
            _nodeRename.Text = _nodeRename.Geometry.Name;

            // Label editing is switched on only here; BeginEdit fails while LabelEdit is off.
            tree.LabelEdit = true;
            _nodeRename.BeginEdit();
        }

        //Process after node edit event on the tree
        private void tree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label edits not started by a double-click on a geometry are cancelled.
            if (_nodeRename == null) { e.CancelEdit = true; tree.LabelEdit = false; return; }
            // Label is null when the edit is cancelled or left unchanged; the current geometry
            // name is then written back, which also restores the shown text.
            string label = e.Label ?? _nodeRename.Geometry.Name;
            _nodeRename.SetName(label);
            _nodeRename.Name = label;
            _nodeRename = null;
            tree.LabelEdit = false;

            tree.SelectedNode = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private SYTAREX.UI.Plastic.PlasticToolStrip plasticToolStrip1;
        private SYTAREX.UI.Graphite.GraphiteTree tree;
        private System.ComponentModel.IContainer components;
    }

    /// <summary>
    /// Represents a tree node within a geometry tree
    /// </summary>
    internal class GeometryTreeNode : TreeImageNode
    {
        private esgGraphic _geometry;

        public GeometryTreeNode(esgGraphic geometry)
            : base("")
        {
            _geometry = geometry;

            // The node is not yet in a tree here, so setting Checked raises no tree check event
            // and the geometry is left unchanged.
            Checked = _geometry.Selected;
            UpdateText();
        }

        public override Image Image
        {
            get
            {
                // The glyph always comes from the geometry; a value stored by the setter is never
                // read back here.
                return Geometry.GeometryGlyph;
            }
            set
            {
                base.Image = value;
            }
        }

        /// <summary>
        /// Sets the name of the geometry
        /// </summary>
        /// <param name="Name"></param>
        public void SetName(string Name)
        {
            _geometry.Name = Name;
            UpdateText();
        }

        //Updates an individual text node
        private void UpdateText()
        {
            if (!string.IsNullOrEmpty(_geometry.Name))
            {
                Text = _geometry.Name;
            }
            else
            {
                // An unnamed geometry shows its type name in brackets, for example "(X)" for type
                // name "X".
                Text = string.Format("({0})", _geometry.GeometryTypeName);
            }
        }

        /// <summary>
        /// Gets the geometry represented by this node
        /// </summary>
        public esgGraphic Geometry
        {
            get { return _geometry; }
        }

        /// <summary>
        /// Gets or sets whether the node has been selected
        /// </summary>
        public bool Selected
        {
            get
            {
                return Checked;

            }
            set
            {
                // Checked is set first because it may raise the tree's AfterCheck, which flips the
                // geometry's flag; the next line then writes the intended value over that flip.
                Checked = value;
                _geometry.Selected = value;
            }
        }
    }
}
