namespace MiraRa
{
    /// <summary>
    /// The values are +1 and −1, so a cast to int gives a usable sign.
    /// </summary>
    public enum ArcDirections
    {
        Clockwise = 1, CounterClockwise = -1
    }
}
