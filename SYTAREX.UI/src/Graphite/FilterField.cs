/*
 * Holds one filterable column: its name, display caption, type and optional list of suggested
 * values. The constructors without a caption use the name as the caption, and those without a list
 * leave ListItems null. WhereName formats Name with "{0}", giving the same text, or an empty
 * string when Name is null.
 */
using System.Collections.Generic;

namespace SYTAREX.UI.Graphite
{
    public class FilterField
    {
        public string Caption = "";
        public string Name = "";
        public List<string> ListItems;
        public FieldTypes Type;
        public string WhereName
        {
            get { return string.Format( "{0}", Name ); }
        }

        public FilterField( string Name, FieldTypes Type )
        {
            this.Name = Name;
            this.Caption = Name;
            this.Type = Type;
        }

        public FilterField( string Name, string Caption, FieldTypes Type )
        {
            this.Name = Name;
            this.Caption = Caption;
            this.Type = Type;
        }

        public FilterField( string Name, FieldTypes Type, List<string> ListItems )
        {
            this.Name = Name;
            this.Caption = Name;
            this.Type = Type;
            this.ListItems = ListItems;
        }

        public FilterField( string Name, string Caption, FieldTypes Type, List<string> ListItems )
        {
            this.Name = Name;
            this.Caption = Caption;
            this.Type = Type;
            this.ListItems = ListItems;
        }
    }
}
