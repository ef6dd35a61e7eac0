namespace MiraRa
{
    /// <summary>
    /// The values are +1 and −1, so a cast to int gives a usable sign.
    /// </summary>
    public enum ArcDirections
    {
        Clockwise = 1, CounterClockwise = -1,
        // names used by callers
        CCW = CounterClockwise, Right = Clockwise,
        // no direction stored (older drawings)
        dwNone = 0
    }
}
