namespace SYTAREX.UI.StateMachine
{
    /// <summary>
    /// Transition Types 
    /// </summary>
    public enum TransitionTypes
    {
        /// <summary>
        /// State Thermometer will be down 
        /// </summary>
        Demote = -1,
        /// <summary>
        /// State Thermometer won't change 
        /// </summary>
        Neutral = 0,
        /// <summary>
        /// State Thermometer goes up 
        /// </summary>
        Promote = 1,
    }
}
