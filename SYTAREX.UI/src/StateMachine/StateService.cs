/*
 * Keeps a set of named StateItem objects and an initial state, and converts them to and from a
 * StateMachine XML document. Every read of Doc builds a fresh document from States, and every
 * assignment rebuilds States from a document. The XML property, Load and Save all go through Doc.
 * Loading runs in two passes: the first creates every state, and the second resolves each
 * transition's target by name.
 */
using System.ComponentModel;
using System.Xml;
using System.Collections.Generic;
using System.Web;


namespace SYTAREX.UI.StateMachine
{
    /// <summary>
    /// Service class to provide support for StateMachineclass
    /// </summary>
    public class StateService
    {
        #region "DataMembers"

        /// <summary>
        /// Written as the InitialState attribute. Loading takes it from that attribute, but if the
        /// name is missing or unknown it keeps whatever it held before.
        /// </summary>
        public StateItem InitialState;

        public void ShowEditor()
        {
        }

        /// <summary>
        /// The getter returns a new document on each call, so edits to that document never reach
        /// States.
        /// </summary>
        System.Xml.XmlDocument Doc
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlElement nodeRoot = doc.CreateElement("StateMachine");
                doc.AppendChild(nodeRoot);
                if (InitialState != null)
                {
                    nodeRoot.SetAttribute("InitialState", InitialState.Name);
                }
                foreach (StateItem state in States.Values)
                {
                    state.XmlAppend(nodeRoot);
                }
                return doc;
            }
            set
            {
                // States is cleared before the root is checked, so a document without a
                // StateMachine root leaves no states at all.
                States.Clear();

                XmlElement nodeRoot = (XmlElement)value.SelectSingleNode("StateMachine");
                if (nodeRoot == null) return;

                XmlElement nodeState;
                StateItem state;
                // First pass. A repeated Name throws from Add, leaving only the states read before
                // it.
                foreach (XmlElement elt in nodeRoot.SelectNodes("State"))
                {
                    state = new StateItem();
                    state.XMLLoad(elt);
                    States.Add(state.Name, state);
                }
                try
                {
                    // GetAttribute gives "" when the attribute is absent, so the lookup throws and
                    // the exception is swallowed.
                    InitialState = States[nodeRoot.GetAttribute("InitialState")];
                }
                catch { };

                // Second pass. It runs only after every state exists, so a ToState may name a
                // state declared later. An unknown ToState or a repeated Verb throws here, and
                // nothing catches it.
                foreach (XmlElement elt in nodeRoot.SelectNodes("State"))
                {
                    nodeState = elt;
                    state = States[nodeState.GetAttribute("Name")];
                    StateTransition transition;
                    foreach (XmlElement verb in elt.SelectNodes("Transition"))
                    {
                        transition = new StateTransition(verb);
                        transition.To = States[verb.GetAttribute("ToState")];
                        state.Transitions.Add(transition.Verb, transition);
                    }
                }
            }
        }

        /// <summary>
        /// Keyed by state name. Loading and AddState both assume the key equals the item's Name.
        /// </summary>
        public Dictionary<string, StateItem> States = new Dictionary<string, StateItem>();

        #endregion

        #region "StateMachine Properties"
        public string XML
        {
            get
            {
                return Doc.OuterXml;
            }
            // An empty string loads an empty document, which clears States.
            set
            {
                XmlDocument doc = new XmlDocument();
                if (value.Length > 0)
                {
                    doc.LoadXml(value);
                }
                Doc = doc;
            }
        }

        #endregion

        #region "Retreive and Store Data"
        public void Load(string FileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(FileName);
            Doc = doc;
        }

        /// <summary>
        /// The file is written from Doc, then XML is parsed again and written to the same file, so
        /// the second write is what remains.
        /// </summary>
        public void Save(string FileName)
        {
            Doc.Save(FileName);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(XML);
            doc.Save(FileName);
        }

        #endregion


        #region "State Definitions Methods"

        /// <summary>
        /// Picks the first free name from "State", "State 1", "State 2" and so on. For example, if
        /// "State" and "State 1" exist, i reaches 2 and the name becomes "State 2".
        /// </summary>
        public StateItem AddState()
        {
            StateItem state = new StateItem();
            string name = "State";
            int i = 0;
            while (States.ContainsKey(name))
            {
                i++;
                name = string.Format("State {0}", i);
            };

            state.Name = name;
            States.Add(state.Name, state);
            return state;
        }

        /// <summary>
        /// Add throws if a state with this Name already exists.
        /// </summary>
        public StateItem AddState(string Name, string Description)
        {
            StateItem state = new StateItem(Name, Description);
            States.Add(Name, state);
            return state;
        }
        #endregion
    }
}
