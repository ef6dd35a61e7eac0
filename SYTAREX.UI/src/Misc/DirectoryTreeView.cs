/*
 * Shows the file system as a tree that fills itself in only when needed. The root is either a
 * Desktop node holding My Documents, My Computer and the desktop folders, or My Computer alone,
 * and an optional prompt node lets the user type a UNC path. A node that may have children gets
 * one placeholder child tagged "WAIT" so the expand sign appears. OnBeforeExpand passes through
 * ExpandNode to AddSubFolders, which swaps the placeholder for the real folders. Drive and folder
 * nodes keep their full path in Tag, which Path reads and SetCurrentPath walks. Changing Root,
 * ShowAddUNC or ShowFolders rebuilds the tree through InitTree.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace SYTAREX.UI.Misc
{
    [ToolboxBitmap("P:\\SYTAREX\\Library\\UI\\Misc\\DirectoryTree\\DirectoryTreeView.toolbox.png")]
    public class DirectoryTreeView : TreeView
    {
        private ImageList imgIcons;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Only gates whether the right-click menu appears; deletion itself reads
        /// _blnDeleteRecursive.
        /// </summary>
        private bool _blnAllowDelete = false;
        private bool _blnDeleteRecursive = false;
        /// <summary>
        /// When true, each listed folder is probed for subfolders before it gets a placeholder,
        /// costing one extra directory listing per child.
        /// </summary>
        private bool _blnExamineSubFolders = true;
        private bool _blnShowAddUNC = true;
        private bool _blnShowFolders = true;
        private DirTreeRoot _Root = DirTreeRoot.Desktop;
        /// <summary>
        /// These three node references are the starting points SetCurrentPath uses; Desktop and
        /// Documents are null when the root is MyComputer.
        /// </summary>
        private TreeNode _nodeComputer;
        private TreeNode _nodeDesktop;
        private TreeNode _nodeDocuments;
        private ContextMenuStrip menuFolders;
        private ToolStripMenuItem cmdFolderDelete;


        // Events

        public event EventHandler PathChanged;  
        
        
        /// <summary>
        /// The tree is built at once with default settings; later property setters that call
        /// InitTree rebuild it again.
        /// </summary>
        public DirectoryTreeView()
        {
            InitializeComponent();

            InitTree();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The key names set on imgIcons are the strings that nodes use as ImageKey values ("Wait",
        /// "FolderOpen", and so on), so renaming a key breaks those lookups.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirectoryTreeView));
            this.imgIcons = new System.Windows.Forms.ImageList(this.components);
            this.menuFolders = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmdFolderDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFolders.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgIcons
            // 
            this.imgIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgIcons.ImageStream")));
            this.imgIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imgIcons.Images.SetKeyName(0, "Desktop");
            this.imgIcons.Images.SetKeyName(1, "Documents");
            this.imgIcons.Images.SetKeyName(2, "CD");
            this.imgIcons.Images.SetKeyName(3, "Removable");
            this.imgIcons.Images.SetKeyName(4, "FolderClosed");
            this.imgIcons.Images.SetKeyName(5, "FolderOpen");
            this.imgIcons.Images.SetKeyName(6, "HardDrive");
            this.imgIcons.Images.SetKeyName(7, "MyComputer");
            this.imgIcons.Images.SetKeyName(8, "Share");
            this.imgIcons.Images.SetKeyName(9, "Wait");
            // 
            // menuFolders
            // 
            this.menuFolders.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdFolderDelete});
            this.menuFolders.Name = "menuFolders";
            this.menuFolders.Size = new System.Drawing.Size(144, 26);
            // 
            // cmdFolderDelete
            // 
            this.cmdFolderDelete.Image = global::SYTAREX.UI.Properties.Resources.FolderDelete;
            this.cmdFolderDelete.Name = "cmdFolderDelete";
            this.cmdFolderDelete.Size = new System.Drawing.Size(143, 22);
            this.cmdFolderDelete.Text = "Delete Folder";
            this.cmdFolderDelete.Click += new System.EventHandler(this.cmdFolderDelete_Click);
            // 
            // DirectoryTreeView
            // 
            this.ImageIndex = 0;
            this.ImageList = this.imgIcons;
            this.LineColor = System.Drawing.Color.Black;
            this.SelectedImageIndex = 0;
            this.ShowRootLines = false;
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DirectoryTreeView_MouseUp);
            this.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(DirectoryTreeView_ItemDrag);
            this.menuFolders.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        



        /// <summary>
        /// Root - Defines whether the whole Desktop is displayed, or just My Computer
        /// </summary>
        public DirTreeRoot Root
        {
            get { return _Root; }
            set 
            {
                // Rebuilding discards all loaded folders, expansion state and the selection.
                _Root = value;
                InitTree();
            }
        }

        /// <summary>
        /// Path - Gets or Sets the current path that the treeview is pointing too
        /// </summary>
        public string Path
        {
            get
            {
                // Returns the selected node's Tag, or "" when nothing is selected or the Tag is
                // null; My Computer yields "" and the UNC prompt yields "***UNC".
                if (SelectedNode != null)
                    if (SelectedNode.Tag != null)
                        return (string)SelectedNode.Tag;
                return "";
            }
            // Selecting the found node fires OnAfterSelect, so setting Path also raises
            // PathChanged.
            set { SetCurrentPath(value); }
        }

        /// <summary>
        /// ExamineSubFolders - Inspect subfolders of current folder
        /// (Doing so will determine if the expand sign is to be shown or not)
        /// </summary>
        public bool ExamineSubFolders
        {
            get { return _blnExamineSubFolders; }
            // No rebuild happens here, so the new value only affects folders loaded afterwards.
            set { _blnExamineSubFolders = value; }
        }

        /// <summary>
        /// AllowDelete - Allows folders to be deleted
        /// </summary>
        public bool AllowDelete
        {
            get { return _blnAllowDelete; }
            set { _blnAllowDelete = value; }
        }

        /// <summary>
        /// DeleteRecursive - Allows subfolders and files to be deleted
        /// </summary>
        public bool DeleteRecursive
        {
            get { return _blnDeleteRecursive; }
            // Passed as the recursive flag of Directory.Delete; when false, a non-empty folder
            // throws and the error is shown in a message box.
            set { _blnDeleteRecursive = value; }
        }

        /// <summary>
        /// ShowAddUNC - Allows the user to add a UNC network path to the treeview
        /// </summary>
        public bool ShowAddUNC
        {
            get { return _blnShowAddUNC; }
            set 
            { 
                _blnShowAddUNC = value;
                InitTree();
            }
        }
       
        /// <summary>
        /// ShowFolders - Add folders or just Drives
        /// </summary>
        public bool ShowFolders
        {
            get { return _blnShowFolders; }
            set 
            { 
                // Read only while drive nodes are created, which is why the tree must be rebuilt.
                _blnShowFolders = value;
                InitTree();
            }
        }

        /// <summary>
        /// Refresh - re-initializes the treeview, and sets the current path to the previously selected one
        /// </summary>
        public override void Refresh()
        {
            // The path is captured first because Nodes.Clear in InitTree drops the selection; the
            // setter then expands nodes down to it again.
            string strCurrPath = Path;

            InitTree();

            Path = strCurrPath;
        }

        private void InitTree()
        {
            Nodes.Clear();

            if (_Root == DirTreeRoot.Desktop)
            {
                // Add Desktop etc...

                _nodeDesktop = Nodes.Add("DESKTOP", "Desktop", "Desktop");
                // The Desktop's children are loaded directly below rather than through a
                // placeholder. Expand would not load them, because ExpandNode sees My Documents,
                // not "WAIT", as the first child.
                _nodeDesktop.Tag = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

                _nodeDocuments = AddMyDocumentsNode(_nodeDesktop);
                _nodeComputer = AddMyComputerNode(_nodeDesktop);

                AddSubFolders(_nodeDesktop);
                _nodeDesktop.Expand();
            }
            else
            {
                // These references point at nodes already removed by Nodes.Clear, so they are
                // cleared.
                _nodeDocuments = null;
                _nodeDesktop = null;
                _nodeComputer = AddMyComputerNode(null);

                // Nodes[0] is the first drive, whose Tag is not "WAIT", so expanding only reveals
                // the drives without listing any folders.
                _nodeComputer.Expand();
            } 

            // The prompt node is added last, at top level.
            if (_blnShowAddUNC)
                AddUNCNode();
        }

        private TreeNode AddUNCNode()
        {
            TreeNode _nodeUNC;

            _nodeUNC = Nodes.Add("Click to Map UNC Path");
            _nodeUNC.ImageKey = "Share";
            _nodeUNC.SelectedImageKey = _nodeUNC.ImageKey;
            // The "***UNC" sentinel is how OnNodeMouseClick recognises the prompt node.
            _nodeUNC.Tag = "***UNC";

            return _nodeUNC;
        }

        private TreeNode AddMyDocumentsNode(TreeNode Parent)
        {
            TreeNode _nodeDocs;

            _nodeDocs = Parent.Nodes.Add("My Documents");
            _nodeDocs.ImageKey = "Documents";
            _nodeDocs.SelectedImageKey = _nodeDocs.ImageKey;

            _nodeDocs.Tag = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // My Documents gets a placeholder without checking for subfolders; its contents load
            // on first expand.
            AddWaitNode(_nodeDocs);

            return _nodeDocs;
        }

        private TreeNode AddMyComputerNode(TreeNode Parent)
        {
            TreeNode _nodeMyComp;

            if (Parent == null)
                _nodeMyComp = Nodes.Add("MyComputer", "My Computer", "MyComputer");
            else
                _nodeMyComp = Parent.Nodes.Add("MyComputer", "My Computer", "MyComputer");

            _nodeMyComp.SelectedImageKey = _nodeMyComp.ImageKey;
            // An empty Tag lets AppendPath turn a segment like "C:" into "C:\", which matches the
            // drive nodes' Tag. Example: "C:\Temp" splits into "C:" and "Temp", which match the
            // tags "C:\" and "C:\Temp" in turn.
            _nodeMyComp.Tag = "";

            TreeNode _nodeDrive;
            DriveInfo[] objDrives = DriveInfo.GetDrives();

            foreach (DriveInfo objDrive in objDrives)
            {
                _nodeDrive = _nodeMyComp.Nodes.Add(objDrive.Name, DriveLabel(objDrive), DriveImageKey(objDrive));
                _nodeDrive.SelectedImageKey = _nodeDrive.ImageKey;
                _nodeDrive.Tag = objDrive.Name;

                // Without a placeholder, a drive shows no expand sign and cannot be opened.
                if (_blnShowFolders)
                    AddWaitNode(_nodeDrive);
            }
            return _nodeMyComp;
        }

        private string DriveLabel(DriveInfo Drive)
        {
            string _strFullName = "";

            // VolumeLabel is read only on a ready drive, since reading it on a drive without media
            // throws.
            if (Drive.IsReady)
                if (Drive.VolumeLabel.Length > 0)
                    _strFullName = Drive.VolumeLabel;

            // Example: a fixed drive "C:\" with no label becomes "Local Disk (C:)". Other drive
            // types keep an empty name, giving just " (Z:)".
            if (_strFullName.Length == 0)
            {
                switch (Drive.DriveType)
                {
                    case DriveType.Fixed:
                        _strFullName = "Local Disk";
                        break;
                    case DriveType.CDRom:
                        _strFullName = "DVD Drive";
                        break;
                    case DriveType.Removable:
                        _strFullName = "Removable Disk";
                        break;
                }
            }

            _strFullName = _strFullName + " (" + Drive.Name.Substring(0, 2) + ")";

            return _strFullName;
        }

        private string DriveImageKey(DriveInfo Drive)
        {
            switch (Drive.DriveType)
            {
                case DriveType.Fixed:
                    return "HardDrive";
                case DriveType.CDRom:
                    return "CD";
                case DriveType.Removable:
                    return "Removable";
                // Network and any other unlisted drive types reuse the hard drive icon.
                default:
                    return "HardDrive";
            }
        }

        private void AddWaitNode(TreeNode Parent)
        {
            TreeNode _nodeWait;

            _nodeWait = Parent.Nodes.Add("Please Wait...");
            // ExpandNode recognises the placeholder by this Tag. It is added as a fresh node's
            // only child.
            _nodeWait.Tag = "WAIT";
            _nodeWait.ImageKey = "Wait";
        }

        private bool ExpandNode(TreeNode Parent)
        {
            // Only the first child is checked; anything other than the placeholder means the
            // folders are already loaded, so no reload happens.
            if ((string)Parent.Nodes[0].Tag != "WAIT")
                return true;
            else
                return AddSubFolders(Parent);
        }

        /// <summary>
        /// Returning false makes OnBeforeExpand cancel the expansion; a null Tag loads nothing but
        /// still allows it.
        /// </summary>
        private bool AddSubFolders(TreeNode Parent)
        {
            if (Parent.Tag == null) return true;

            TreeNode _nodeFolder;
            // Built before the drive check so the catch block can fall back to testing whether the
            // folder exists.
            DirectoryInfo _infoParent = new DirectoryInfo((string)Parent.Tag);
            DirectoryInfo[] _arrFolders;

            try
            {
                DriveInfo _infoDrive = new DriveInfo((string)Parent.Tag);
                if (!_infoDrive.IsReady)
                    return false; // probably a floppy drive/cdom with no media
            }
            catch
            {
                // This isn't a problem, as it's just not a drive
                if (!_infoParent.Exists)
                    return false;
            }

            // Every exit after this point resets the wait cursor, including the failed-listing
            // path.
            UseWaitCursor = true;
            try
            {
                _arrFolders = _infoParent.GetDirectories();
            }
            catch
            {
                UseWaitCursor = false;
                return false;
            }

            IComparer _pathSorter = new DirTreeSorter();
            // Sorts by folder Name using a culture-sensitive string comparison.
            System.Array.Sort(_arrFolders, _pathSorter);

            // The placeholder is removed only after the listing succeeds, so a failed listing
            // leaves it and a later expand tries again.
            if (Parent.Nodes.Count > 0)
                if ((string)Parent.Nodes[0].Tag == "WAIT")
                    Parent.Nodes.RemoveAt(0);

            foreach (DirectoryInfo _infoFolder in _arrFolders)
            {
                _nodeFolder = Parent.Nodes.Add(_infoFolder.Name);
                _nodeFolder.ImageKey = "FolderClosed";
                _nodeFolder.SelectedImageKey = "FolderOpen";
                _nodeFolder.ToolTipText = _infoFolder.FullName;
                _nodeFolder.Tag = _infoFolder.FullName;

                // Folders that turn out empty or cannot be listed get no placeholder and show no
                // expand sign. With probing off, every folder gets one, and expanding an empty
                // folder just removes it.
                if (_blnExamineSubFolders)
                {
                    try
                    {
                        DirectoryInfo[] _arrSubFolders = _infoFolder.GetDirectories();
                        if (_arrSubFolders.Length > 0)
                            AddWaitNode(_nodeFolder);
                    }
                    catch
                    {
                    }
                }
                else
                    AddWaitNode(_nodeFolder);
            }

            UseWaitCursor = false;

            return true;
        }

        /// <summary>
        /// Strips a matching Desktop or My Documents prefix, splits the rest on backslashes and
        /// walks down one level per segment. Each level is expanded first so its children exist for
        /// the next lookup. Unmatched segments are skipped, so the walk ends on the deepest node it
        /// matched.
        /// </summary>
        private void SetCurrentPath(string Path)
        {
            TreeNode _nodeParent = _nodeComputer;

            if (_Root == DirTreeRoot.Desktop)
            {
                if (_nodeDesktop == null)
                    return;

                if (Path.StartsWith((string)_nodeDesktop.Tag, StringComparison.InvariantCultureIgnoreCase))
                {
                    _nodeParent = _nodeDesktop;
                    // Example: with Desktop tag "D:\Desk", the path "D:\Desk\Work" leaves "\Work".
                    // That splits into "" and "Work"; the empty segment yields "D:\Desk\", which
                    // matches no child, and then "Work" matches "D:\Desk\Work".
                    Path = Path.Substring((_nodeDesktop.Tag as string).Length);
                }
                
                if (Path.StartsWith((string)_nodeDocuments.Tag, StringComparison.InvariantCultureIgnoreCase))
                {
                    _nodeParent = _nodeDocuments;
                    Path = Path.Substring((_nodeDocuments.Tag as string).Length);
                }
            }

            // A path equal to the root's prefix, or an empty path under a MyComputer root, selects
            // the starting node itself.
            if (Path.Length == 0)
            {
                SelectedNode = _nodeParent;
            }
            else
            {
                string[] _arrPath = Path.Split(Convert.ToChar("\\"));

                // Expanding goes through OnBeforeExpand, which loads this node's folders if it
                // still holds a placeholder.
                _nodeParent.Expand();
                TreeNode _nodeFind;

                foreach (string _strPath in _arrPath)
                {
                    _nodeFind = FindChildNodeByTag(_nodeParent, AppendPath((string)_nodeParent.Tag, _strPath));
                    if (_nodeFind != null)
                    {
                        _nodeParent = _nodeFind;
                        _nodeParent.Expand();
                    }
                }

                SelectedNode = _nodeParent;
                _nodeParent.EnsureVisible();
            }
          
        }

        /// <summary>
        /// A backslash is inserted only when Path1 is non-empty and lacks one. A two-character
        /// result is a bare drive like "C:" and gets a trailing backslash to match DriveInfo.Name.
        /// </summary>
        private string AppendPath(string Path1, string Path2)
        {
            string _strCombined = Path1;

            if (_strCombined.Length>0 && !_strCombined.EndsWith("\\"))
                _strCombined += "\\";

            _strCombined += Path2;

            if (_strCombined.Length == 2)
                _strCombined += "\\"; // A:->A:\

            return _strCombined;
        }

        /// <summary>
        /// Searches direct children only and compares tags case-insensitively; placeholder and null
        /// tags simply never match.
        /// </summary>
        private TreeNode FindChildNodeByTag(TreeNode Parent, string Tag)
        {
            foreach (TreeNode _nodeChild in Parent.Nodes)
            {
                if (String.Compare((string)_nodeChild.Tag, Tag, StringComparison.InvariantCultureIgnoreCase) == 0)
                    return _nodeChild;
            }

            return null;
        }
        private void DirectoryTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu appears only for the node that is already selected and whose
                // SelectedImageKey is "FolderOpen". Only AddSubFolders gives nodes that key, so
                // drives, Desktop and My Computer are excluded.
                TreeNode _nodeFolder = GetNodeAt(e.Location);
                if (_nodeFolder != null)
                {
                    // Only want to delete open folders
                    if (_nodeFolder != SelectedNode) return;
                    if (_nodeFolder.SelectedImageKey != "FolderOpen") return;

                    // And only delete stuff if it's allowed
                    if (_blnAllowDelete)
                    {
                        menuFolders.Show(this.PointToScreen(e.Location));
                    }
                }
            }
        }

        private void cmdFolderDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The node is removed only after Delete succeeds; any exception leaves the tree
                // unchanged and is reported to the user.
                Directory.Delete((string)this.SelectedNode.Tag, _blnDeleteRecursive);
                SelectedNode.Remove();

                if (PathChanged != null)
                    PathChanged(this, e);
            }
            catch (Exception _err)
            {
                MessageBox.Show(_err.Message, "Delete Folder", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            // Keeps a node collapsed when its drive is not ready or its folder cannot be listed.
            e.Cancel = !ExpandNode(e.Node);
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);

            // LabelEdit is switched on only for the prompt node and switched off again in
            // OnAfterLabelEdit, so other nodes cannot be renamed.
            if (e.Node.Tag as string == "***UNC")
            {
                e.Node.Text = "";
                LabelEdit = true;
                e.Node.BeginEdit();
            }

        }

        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            LabelEdit = false;

            // Directory.Exists also returns false for a null label, which is what an edit finished
            // without changes produces, so that case restores the prompt.
            if (Directory.Exists(e.Label))
            {
                e.Node.Tag = e.Label;
                e.Node.Text = e.Label;

                // The prompt node becomes a root for the typed path, and a fresh prompt is
                // appended so one always stays available.
                AddSubFolders(e.Node);
                e.Node.Expand();

                AddUNCNode();
                
                
            }
            else
            {
                e.CancelEdit = true;
                e.Node.Text = "Click to Map UNC Path";
                return;
            }

            // Reached only on the success path, because a rejected label returns before this.
            base.OnAfterLabelEdit(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);

             // Selections made through the Path setter or Refresh raise this too.
             if (PathChanged != null)
                PathChanged(this, e);
        }

        private void DirectoryTreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Starts a move drag with the TreeNode itself as the data; the drop target decides
            // what happens.
            DoDragDrop(e.Item, DragDropEffects.Move);
        }
    }

    /// <summary>
    /// Used by Array.Sort in AddSubFolders; both arguments are cast to DirectoryInfo.
    /// </summary>
    internal class DirTreeSorter : System.Collections.IComparer
    {
        public DirTreeSorter()
        {
        }
        public int Compare(Object x, Object y)
        {
            DirectoryInfo dirInfo = (DirectoryInfo)x;
            DirectoryInfo dirInfo2 = (DirectoryInfo)y;

            if (dirInfo == null) return -1;
            if (dirInfo2 == null) return +1;

            // string.CompareTo is culture-sensitive, so folder order follows the current culture's
            // rules.
            return dirInfo.Name.CompareTo(dirInfo2.Name);
        }
    }

    /// <summary>
    /// Chooses between the Desktop root and the My Computer root, and InitTree builds the tree
    /// accordingly.
    /// </summary>
    public enum DirTreeRoot
    {
        Desktop,
        MyComputer
    }
}
