namespace ES3DViewport
{
    /// <summary>Set by the host to open its help for the 3D view.</summary>
    public delegate void ShowHelpDelegate();
}
