namespace MiraRa
{
    /// <summary>
    /// Marks tools that work on the current selection set.
    /// </summary>
    public interface ISelectSetTool
    {
    }

    /// <summary>
    /// Marks graphics whose FillStyle is drawn.
    /// </summary>
    public interface IGeometryFill
    {
    }

    public delegate void SimpleEventHandler(object Sender);
}
