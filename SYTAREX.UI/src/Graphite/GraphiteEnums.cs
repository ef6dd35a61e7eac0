namespace SYTAREX.UI.Graphite
{
    public enum GroupBoxStyles
    {
        GradientCaption,
        UnderlineCaption,
        Office2007,
        Linked,
        Plastic,
        Toolbar,
        FormPageGroup,
        ToolbarNoBorder,
        Aperature,
        Classic,
        Hybrid,
        Black,
        CanCollapse,
        Gradient = GradientCaption,
        Graphite = GradientCaption
    }

    /// <summary>
    /// Data type of a filter field; it picks the editor and how the value is quoted.
    /// </summary>
    public enum FieldTypes
    {
        Text,
        Number,
        Bool,
        DateType,
        DateInt,
        Char = Text
    }
}
