namespace SYTAREX.UI
{
    #region Delegates

    public delegate void SimpleEventHandler(object Sender);
    public delegate void ItemClickedHandler(object Sender, string Key);
    public delegate void BasicEventHandler();

    #endregion

    #region Enums

    /// <summary>
    /// Which outer edges of a joined button row are drawn; ToolButtonStyle values cast to it.
    /// </summary>
    [System.Flags]
    public enum ButtonBorders
    {
        None = 0,
        Start = 1,
        End = 2,
        Full = Start | End,
        Left = Start,
        All = Full
    }

    public enum CaptionAlignments
    {
        Left,
        Right,
        Fixed = Left
    }

    /// <summary>
    /// UseStatic follows StaticLocalization.UnitSystem.
    /// </summary>
    public enum UnitsSystem
    {
        Metric,
        Imperial,
        UseStatic,
        Both,
        Custom,
        SI = Metric,
        SystemMetric = Metric,
        IAmerican = Imperial,
        US = Imperial,
        USC = Imperial,
        USCustomary = Imperial,
        SystemImperial = Imperial,
        Default = UseStatic,
        Unified = UseStatic
    }

    /// <summary>
    /// Values are stored in base units (mm, °C, MHz, µs); the mode picks the display unit.
    /// </summary>
    public enum UnitModes
    {
        Custom,
        Distance,
        Velocity,
        Quantity,
        Angle,
        Frequency,
        Time,
        Percent,
        Temperature,
        Full,
        All,
        Both,
        Always,
        Toggle,
        Absolute,
        Scaling,
        Scale,
        Fraction,
        Gain,
        Numeric,
        None = Custom,
        Default = Custom,
        NotApplicable = Custom,
        Native = Custom,
        PlainUnits = Custom,
        CustomUnits = Custom,
        LabelOnly = Distance,
        Length = Distance,
        Height = Distance,
        Measurement = Distance,
        Dimensional = Distance,
        Position = Distance,
        Metric = Distance,
        MM = Distance,
        IN = Distance,
        MHz = Frequency
    }

    /// <summary>
    /// Linear units of a drawing surface.
    /// </summary>
    public enum UnitsScales
    {
        Millimetres,
        Inches,
        Default = Millimetres,
        Imperial = Inches,
        USCustomary = Inches
    }

    #endregion
}
