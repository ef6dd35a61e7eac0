/*
 * Declares an internal class whose only member is an empty constructor.
 */
namespace SYTAREX.UI.Graphite
{
    class ReportFieldList
    {
        public ReportFieldList()
        {
        }
    }
}
