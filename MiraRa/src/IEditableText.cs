/*
 * Contract for objects that expose one read-write Text property.
 */
namespace MiraRa
{
    public interface IEditableText
    {
        string Text
        {
            get;
            set;
        }

    }
}
