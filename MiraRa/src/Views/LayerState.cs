using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using SYTAREX.Services;

namespace MiraRa.Views
{
    /// <summary>
    /// Pairs a layer ID with its visibility; stored as a LayerState element with LayerID and
    /// Visible attributes.
    /// </summary>
    public class LayerState
    {
        internal string LayerID;
        internal bool Visible = true;
        public LayerState(string LayerID, bool Visible)
        {
            this.LayerID = LayerID;
            this.Visible = Visible;
        }
        public LayerState(esgLayer Layer)
        {
            this.LayerID = Layer.ID;
            this.Visible = Layer.Visible;
        }
        
        public void XmlSave(XmlElement nodeRoot)
        {
            XmlElement nodeLS = nodeRoot.OwnerDocument.CreateElement("LayerState");
            nodeRoot.AppendChild(nodeLS);
            nodeLS.AddAttribute("LayerID", this.LayerID);
            nodeLS.AddAttribute("Visible", this.Visible);
        }

        public static LayerState XMLLoad(XmlElement nodeLayerState)
        {
            return new LayerState(nodeLayerState.GetAttribute("LayerID"),nodeLayerState.GetAttributeBool("Visible",false));
        }

    }
    /// <summary>
    /// Maps each LayerID to its LayerState; Add(LayerState) keeps the key equal to the state's own
    /// LayerID.
    /// </summary>
    public class LayerStates : Dictionary<String, LayerState>
    {
        public string _ParentID = "";
        #region Constructors
       
        /// <summary>
        /// Constructor: all layerstates must have a parent ID - typically the World or sheet.
        /// </summary>
        /// <param name="ParentID"></param>
        public LayerStates(string ParentID)
        {
            this._ParentID = ParentID;
        }
       
        #endregion

        #region Public API: XML Save and Load
        /// <summary>
        /// Save layer state information to XML data.
        /// </summary>
        /// <param name="ParentNode">The node (usually WORLD) to which this collection of states is attached.</param>
        public void XMLSave(XmlElement ParentNode)
        {
            XmlElement nodeLS = ParentNode.OwnerDocument.CreateElement("LayerStates");
            ParentNode.AppendChild(nodeLS);
            
            foreach (LayerState ls in this.Values)
            {
                ls.XmlSave(nodeLS);
            }
        }
        /// <summary>
        /// Load the layers state nodes from an XML element.
        /// </summary>
        /// <param name="ParentNode"></param>
        public void XMLLoad(XmlElement ParentNode)
        {
            // Cleared first so loading replaces earlier states rather than merging; with no
            // LayerStates node the collection stays empty.
            this.Clear();
            // Only a direct child named LayerStates is read, matching the element XMLSave appends.
            XmlElement n = (XmlElement)ParentNode.SelectSingleNode("LayerStates");
            if (n == null) return;

            foreach (XmlElement nlsx in n.SelectNodes("LayerState"))
            {
                // A LayerID repeated in the XML makes the dictionary Add throw.
                this.Add(LayerState.XMLLoad(nlsx));
            }
        }
        #endregion

        #region Routines specific to layer state for a world and sheets
       
        /// <summary>
        /// Get layer state by its ID.
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
          public LayerState GetByID(string ID)
        {
            // Unlike GetLayerVisible, an unknown ID returns null and adds nothing.
            if (this.ContainsKey(ID))
                return this[ID];
            return null;
        }
        /// <summary>
        /// Save the layer state for the specified layer.
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="Visible"></param>
        public void SetLayerVisible(string ID, bool Visible)
        {
            if (this.ContainsKey(ID))
                this[ID].Visible = Visible;
            else
                this.Add(new LayerState(ID, Visible));
        }
        /// <summary>
        /// Toggle the visibility status of a layer.
        /// If the layer ID doesn't exist, then it will be added as hidden.
        /// </summary>
        /// <param name="ID"></param>
        public void ToggleLayerVisible(string ID)
        {
            // An unknown ID counts as visible, as in GetLayerVisible, so toggling stores it as
            // hidden.
            if (this.ContainsKey(ID))
                this[ID].Visible = !this[ID].Visible;
            else
                this.Add(new LayerState(ID, false));

        }
        /// <summary>
        /// Get layer state for the specified layer.
        /// If Layer name is not in the list of known names,
        /// then it will add a new Layer layerstate with the visible status of true .
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool GetLayerVisible(string ID)
        {
            // Querying records unknown layers as visible, so a later XMLSave includes them.
            if (!this.ContainsKey(ID))
                this.Add(new LayerState(ID, true));
                    
            return this[ID].Visible;
        }
        /// <summary>
        /// Add an already built layerstate, keyed by its layer ID.
        /// </summary>
        /// <param name="LayerState"></param>
        public void Add(LayerState LayerState)
        {
            // Throws if the ID is already present; use SetLayerVisible to overwrite.
            base.Add(LayerState.LayerID, LayerState);
        }
        /// <summary>
        /// Load the layer state for layers from the stored states.
        /// </summary>
        /// <param name="Layers"></param>
        public void LoadLayerStates(esgLayers Layers)
        {
            // Layers with no stored state become visible and gain an entry.
            foreach(esgLayer lyr in Layers )
                lyr.Visible = this.GetLayerVisible(lyr.ID);
        }
        /// <summary>
        /// Save the current visibility state of layers into the known layer states.
        /// Will add new ones to the layer states.
        /// </summary>
        /// <param name="Layers"></param>
        public void SaveLayerStates(esgLayers Layers)
        {
            // Stored states for layers not in this list are kept unchanged.
            foreach (esgLayer lyr in Layers)
                this.SetLayerVisible(lyr.ID, lyr.Visible);
        }

        #endregion


        public void DebugStates()
        {
            foreach (LayerState mls in this.Values)
            {
            }

        }
    }
}
