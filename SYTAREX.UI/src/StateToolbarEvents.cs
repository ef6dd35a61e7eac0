/*
 * Delegates and event data for state toolbar changes. Handlers of BeforeStateBarChange may set
 * Cancel to stop a transition.
 */
using System.Windows.Forms;

namespace SYTAREX.UI
{
    #region Events and delegates (For States)
    public delegate void AddTransitionVerbHandler(object sender, StateBarTransitionAddEventArgs e);
    public delegate void StateBarChangeEventHandler(object sender, StateBarChangeEventArgs e);
    #endregion
}

namespace SYTAREX.UI
{
    public class StateBarChangeEventArgs : System.EventArgs
    {
        public string CurrentState;
        /// <summary>
        /// Null when the target state is not defined.
        /// </summary>
        public SYTAREX.UI.StateMachine.StateItem NewState;
        public string Verb;
        public string TransitionType;
        public bool Cancel;
    }

    public class StateBarTransitionAddEventArgs : System.EventArgs
    {
    }
}
