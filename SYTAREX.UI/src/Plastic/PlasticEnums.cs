/*
 * Lists renderer styles; the entries after OutlookSquaredAlt are aliases that share the value of
 * Office2007 or Office2010.
 */
namespace SYTAREX.UI.Plastic
{
    public enum OfficeRendererStyles
    {
        Office2007,
        Office2010,
        Microsoft,
        Silver,
        Beige,
        Glass,
        FlatLight,
        OutlookSquaredAlt,
        Default = Office2007,
        MSOffice2007 = Office2007,
        Microsoft2007 = Office2007,
        Renderer2007 = Office2007,
        Office2007Silver = Office2007,
        Renderer2010 = Office2010,
        Two010 = Office2010
    }
}
