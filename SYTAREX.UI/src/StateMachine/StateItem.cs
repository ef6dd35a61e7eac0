using System.Collections.Generic;
using System.Xml;

namespace SYTAREX.UI.StateMachine
{
    /// <summary>
    /// One state: &lt;State Name="" Description=""&gt; with its &lt;Transition&gt; children.
    /// </summary>
    public class StateItem
    {
        public string Name = "";
        public string Description = "";

        /// <summary>
        /// Keyed by verb.
        /// </summary>
        public Dictionary<string, StateTransition> Transitions = new Dictionary<string, StateTransition>();

        public StateItem()
        {
        }

        public StateItem(string Name, string Description)
        {
            this.Name = Name;
            this.Description = Description;
        }

        /// <summary>
        /// Reads name and description only; transitions are linked by the caller once every
        /// state exists.
        /// </summary>
        public void XMLLoad(XmlElement node)
        {
            Name = node.GetAttribute("Name");
            Description = node.GetAttribute("Description");
        }

        public void XmlAppend(XmlElement parent)
        {
            XmlElement node = parent.OwnerDocument.CreateElement("State");
            node.SetAttribute("Name", Name);
            node.SetAttribute("Description", Description);
            foreach (StateTransition transition in Transitions.Values)
                transition.XmlAppend(node);
            parent.AppendChild(node);
        }
    }

    /// <summary>
    /// &lt;Transition Verb="" ToState="" Type="-1|0|1"/&gt;
    /// </summary>
    public class StateTransition
    {
        public string Verb = "";
        public string ToState = "";
        public TransitionTypes TransitionType = TransitionTypes.Neutral;
        public StateItem To;

        public StateTransition(XmlElement node)
        {
            Verb = node.GetAttribute("Verb");
            ToState = node.GetAttribute("ToState");
            int type;
            if (int.TryParse(node.GetAttribute("Type"), out type))
                TransitionType = (TransitionTypes)type;
        }

        public void XmlAppend(XmlElement parent)
        {
            XmlElement node = parent.OwnerDocument.CreateElement("Transition");
            node.SetAttribute("Verb", Verb);
            // The target's current name wins over the name read from XML.
            node.SetAttribute("ToState", To != null ? To.Name : ToState);
            node.SetAttribute("Type", ((int)TransitionType).ToString());
            parent.AppendChild(node);
        }
    }
}
