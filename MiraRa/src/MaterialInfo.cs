namespace MiraRa
{
    /// <summary>
    /// Material name and sound velocities, filled in by GetMaterialInfoArgs handlers.
    /// </summary>
    public class MaterialInfo
    {
        public string MaterialName = "";
        public float VelocityLong;
        public float VelocityShear;
    }
}
