/*
 * A tool strip that shows the current state as a bold label followed by one button per transition
 * of that state, all read from a StateMachine XML document. XML or Load stores the document.
 * InitXML reads the root and its DefaultState. ValidateState then resolves the element for the
 * current state, falling back to the default, and BuildToolbar rebuilds the items from that
 * element. A button click raises BeforeStateBarChange, which may cancel the change; otherwise it
 * moves to the target state and raises AfterStateBarChange. Right-clicking shows the admin menu
 * only when it has items.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI.Plastic;
using System.Xml;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;



namespace SYTAREX.UI.StateMachine
{
    [ToolboxBitmap(@"P:\_Net\SYTAREX\sytarexLibrary\sytarexDBUI\StateMachine\Resources\Toolbox.png")]
    public class StateToolbar : SYTAREX.UI.Plastic.PlasticToolStrip
    {
        public event StateBarChangeEventHandler BeforeStateBarChange;
        public event StateBarChangeEventHandler AfterStateBarChange;

        protected ContextMenuStrip mnuAdminState;
        private IContainer components;
        protected bool _blnShowStateLabel;
        /// <summary>
        /// Kept until a loaded document resolves it against its State elements.
        /// </summary>
        protected string _strCurrentState = "Initiated";
        /// <summary>
        /// Taken from the root's DefaultState attribute; it is "" when there is no root or no such
        /// attribute.
        /// </summary>
        protected string _strDefaultState = "";
        protected ToolStripLabel lblCurrent;
        protected XmlElement nodeRoot;
        /// <summary>
        /// Element of the current state, used to add transition buttons. Both ValidateState and
        /// GetStateItem overwrite it.
        /// </summary>
        protected XmlElement nodeState;
        /// <summary>
        /// Stays null until XML or Load is used; while it is null the toolbar shows only the label.
        /// </summary>
        protected XmlDocument _xmlDoc = null;

        #region "Constructors"
        public StateToolbar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registers with the container before building the components.
        /// </summary>
        public StateToolbar(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        [SuppressMessage("Microsoft.Naming", "CA2109:ReviewVisibleEventHandlers", MessageId = "System.Windows.Forms.ToolStripItem.add_Click(System.EventHandler)")]
        protected void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnuAdminState = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // mnuAdminState
            // 
            this.mnuAdminState.Name = "mnuAdminState";
            this.mnuAdminState.Size = new System.Drawing.Size(61, 4);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ContextMenuStrip = mnuAdminState;
            this.Name = "StateBar";
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.StateBar_MouseUp);
            this.ResumeLayout(false);
        }
        #endregion

        #region "Protected Methods"
     
        /// <summary>
        /// Lets derived classes raise AfterStateBarChange; it does nothing when there are no
        /// subscribers.
        /// </summary>
        protected void DoAfterStateChange(StateBarChangeEventArgs args)
        {
            if (this.AfterStateBarChange != null)
                this.AfterStateBarChange(this, args);

        }
        #endregion

        /// <summary>
        /// Builds the toolbar from nodeState as it stands, before ValidateState has resolved the
        /// new document.
        /// </summary>
        private void InitXML()
        {
            if (_xmlDoc == null) return;

            nodeRoot = (XmlElement)_xmlDoc.SelectSingleNode("StateMachine");
            if (nodeRoot != null)
            {
                _strDefaultState = nodeRoot.GetAttribute("DefaultState");
            }
            else {
                _strDefaultState = ""; ;
            }
            
            BuildToolbar();
        }
        /// <summary>
        /// Example: if the current state is "Closed" and no State element has that name, it becomes
        /// the default, say "Open". If the default is also missing, nodeState ends up null and no
        /// buttons are built.
        /// </summary>
        private void ValidateState()
        {
            bool knownState = true;
            if (_strCurrentState.Length == 0)
                knownState = false;
            
            // Without a root, the current state is kept even if it is empty or unknown, and no
            // state element is left to add buttons from.
            if (nodeRoot == null) 
            {
                nodeState = null;
                return;
            }

            if (nodeRoot.SelectSingleNode("State[@Name='" + _strCurrentState + "']") == null)
                knownState = false;
            
            if (!knownState)
                _strCurrentState = _strDefaultState;
            
            nodeState = (XmlElement)nodeRoot.SelectSingleNode("State[@Name='" + _strCurrentState + "']");
            
        }

        private void BuildToolbar()
        {
            // Removes every item, including any added from elsewhere.
            this.Items.Clear();
            lblCurrent = new ToolStripLabel(_strCurrentState, Properties.Resources.StateGroup);
            lblCurrent.Font = new Font(Font, FontStyle.Bold);
            this.Items.Add(lblCurrent);

            if (_xmlDoc == null) return;
            
            ToolStripLabel lblSeperator = new ToolStripLabel(Properties.Resources.StateSeperator);
            this.Items.Add(lblSeperator);

            // Buttons are grouped as demote, neutral, then promote; within each group they follow
            // document order.
            AddTransactionsToStateBar("-1");
            AddTransactionsToStateBar("0");
            AddTransactionsToStateBar("1");

        }
        
        /// <summary>
        /// Matches the Type attribute as text, so only "-1", "0" and "1" ever produce buttons.
        /// Exceptions are swallowed, and buttons added before the failure stay.
        /// </summary>
        private void AddTransactionsToStateBar(string TransitionType)
        {
            if (nodeState == null) return;

            try
            {
                foreach (XmlElement xeTrans in nodeState.SelectNodes("Transition[@Type='" + TransitionType + "']"))
                {
                    ToolStripButton btn = new ToolStripButton(xeTrans.GetAttribute("Verb"), Properties.Resources.TransNeutral, new System.EventHandler(this.Transition_Click));
                    if (TransitionType == "-1")
                    {
                        btn.Image = Properties.Resources.TransDemote;
                    }
                    else if (TransitionType == "1")
                    {
                        btn.Image = Properties.Resources.TransPromote;
                    }
                    
                    // The click handler rebuilds the StateTransition from this element.
                    btn.Tag = xeTrans;
                    this.Items.Add(btn);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Returns null without a root or when no State has this name. As a side effect it points
        /// nodeState at that state, so a later BuildToolbar that skips ValidateState builds that
        /// state's buttons.
        /// </summary>
        public StateItem GetStateItem(string Name)
        {
            if (nodeRoot == null) return null;
            nodeState = (XmlElement)nodeRoot.SelectSingleNode("State[@Name='" + Name + "']");
            if (nodeState == null) return null;

            StateItem objItem = new StateItem();
            objItem.XMLLoad(nodeState);
            return objItem;
        }

        private void Transition_Click(object sender, System.EventArgs e)
        {
            ToolStripButton btn = (ToolStripButton)sender;

            StateTransition Transition = new StateTransition((XmlElement)btn.Tag);

            StateBarChangeEventArgs args = new StateBarChangeEventArgs();
            args.CurrentState = this.CurrentState;
            // Null when ToState names no defined state.
            args.NewState = GetStateItem(Transition.ToState);
            args.Verb = Transition.Verb;
            args.TransitionType = Transition.TransitionType.ToString();

            if(BeforeStateBarChange != null )BeforeStateBarChange(this, args);
            // A handler sets Cancel to stop the change; the state stays as it was and
            // AfterStateBarChange is not raised.
            if (args.Cancel) return;

            // The setter ignores an empty ToState, yet AfterStateBarChange is still raised.
            // args.CurrentState keeps the old name.
            CurrentState = Transition.ToState;
            
            if (AfterStateBarChange != null) AfterStateBarChange(this, args);
        }

        private void StateBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (mnuAdminState.Items.Count > 0)
                {
                    mnuAdminState.Show(PointToScreen(e.Location));
                }
            }
        }


        #region " Public Properties"
        public string XML
        {
            get
            {
                if (_xmlDoc == null) return "";
                return _xmlDoc.OuterXml;
            }
            set
            {
                // An empty or null value leaves an empty document and returns before any rebuild,
                // so the old items, nodeRoot and nodeState stay.
                _xmlDoc = new XmlDocument();
                if (String.IsNullOrEmpty(value))
                {
                    return;
                }

                try
                {
                    // A parse error is swallowed, leaving an empty document. The steps below then
                    // find no root, and the toolbar shows only the label and separator.
                    _xmlDoc.LoadXml(value);
                }
                catch
                {};

                InitXML();
                ValidateState();
                BuildToolbar();
                this.Invalidate();
            }
        }
        
        public string CurrentState
        {
            get { return _strCurrentState; }
            // The value read back can differ from the one set, because ValidateState may replace
            // it with the default while Text keeps the value given. For example, setting "Foo"
            // when only "Open" is defined and is the default gives CurrentState "Open".
            set
            {
                if (value.Length == 0) return;
                _strCurrentState = value;
                this.Text = _strCurrentState;

                ValidateState();
                BuildToolbar();
                this.Invalidate();
            }
        }

        public bool ShowStateLabel
        {
            get { return this._blnShowStateLabel; }
            set { _blnShowStateLabel = value; }
        }
        #endregion

        #region "Public Methods"

        /// <summary>
        /// Unlike the XML setter, errors from reading or parsing the file propagate, leaving
        /// _xmlDoc empty.
        /// </summary>
        public void Load(string FileName)
        {
            _xmlDoc = new XmlDocument();
            _xmlDoc.Load(FileName);
            // InitXML builds the toolbar with the old nodeState, so the state is resolved and the
            // toolbar built again afterwards.
            InitXML();
            ValidateState();
            BuildToolbar();
            this.Invalidate();
        }
        #endregion
   
    }
}
