/*
 * Holds a caption paired with an XML state string, both set at construction.
 */
namespace ZennoRia
{
    internal class UndoItem
    {
        public string Caption;
        public string XMLState;

        public UndoItem(string Caption, string XMLState)
        {
            this.Caption = Caption;
            this.XMLState = XMLState;
        }
    }
}
