namespace MiraRa
{
    /// <summary>
    /// Root is 0, so an unset field defaults to Root.
    /// </summary>
    public enum CropStartPoints
    {
        Root =0,
        FirstNode =1,
        // the root node is the transducer, the first node the probe front face
        TRANSDUCER = Root, BeamStartPoint = Root, ProbeFrontFace = FirstNode
    }
}
