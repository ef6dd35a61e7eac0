/*
 * Keeps the filterable fields of a filter builder, sorted by field name, and lets callers find a
 * field by its name or, case-insensitively, by its caption. The DataColumn overload of AddField
 * picks a FieldTypes value from the column's .NET type and name, then passes on to the
 * name-and-type overload. Every AddField overload stores the new field under its name and returns
 * it. Clear empties the list and then raises Cleared.
 */
namespace SYTAREX.UI.Graphite
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class FilterFieldList : SortedDictionary<string, FilterField>
    {
        /// <summary>
        /// Raised only by this class's own Clear, which hides the base method, so clearing through
        /// a SortedDictionary reference empties the list without raising it.
        /// </summary>
        public event BasicEventHandler Cleared;

        /// <summary>
        /// Checks are made in order, so DateTime becomes DateInt and a bool becomes Bool. An Int16
        /// or Int32 column whose name contains "date" in any case becomes DateType, so "OrderDate"
        /// of Int32 is DateType while "Qty" of Int32 is Number. Types not listed, such as decimal
        /// or byte, fall through to Text.
        /// </summary>
        public FilterField AddField(DataColumn Column)
        {
            FieldTypes Type;

            if (Column.DataType == typeof(DateTime))
                Type = FieldTypes.DateInt;
            else if (Column.ColumnName.ToLower().Contains("date") && 
                (Column.DataType == typeof(Int16) ||
                Column.DataType == typeof(Int32)))
                Type = FieldTypes.DateType;
            else if (Column.DataType == typeof(bool))
                Type = FieldTypes.Bool;
            else if (Column.DataType == typeof(Int16) ||
                Column.DataType == typeof(Int32) ||
                Column.DataType == typeof(Int32) ||
                Column.DataType == typeof(Int64) || 
                Column.DataType == typeof(float) || 
                Column.DataType == typeof(double))
                Type = FieldTypes.Number;
            else
                Type = FieldTypes.Text;


            return AddField(Column.ColumnName, Type);
        }

        /// <summary>
        /// Add throws on a name that is already present, and the empty catch swallows that, so the
        /// existing entry stays in place and the returned field is not stored. The later overloads
        /// behave the same way.
        /// </summary>
        public FilterField AddField(string Name, FieldTypes Type)
        {
            FilterField Field = new FilterField(Name, Type);

            try
            {
                this.Add(Name, Field);
            }
            catch { }

            return Field;

        }

        public FilterField AddField(string Name, string Caption, FieldTypes Type)
        {
            FilterField Field = new FilterField(Name, Caption, Type);

            try
            {
                this.Add(Name, Field);
            }
            catch { }

            return Field;

        }

        public FilterField AddField(string Name, FieldTypes Type, List<string> ListItems)
        {
            FilterField Field = new FilterField(Name, Type, ListItems);

            try
            {
                this.Add(Name, Field);
            }
            catch { }

            return Field;
        }

        public FilterField AddField(string Name, string Caption, FieldTypes Type, List<string> ListItems)
        {
            FilterField Field = new FilterField(Name, Caption, Type, ListItems);

            try
            {
                this.Add(Name, Field);
            }
            catch { }

            return Field;
        }

        /// <summary>
        /// Returns null when no field has this exact key; the lookup follows the dictionary's
        /// default string comparer.
        /// </summary>
        public FilterField GetFieldInfoByName(string FieldName)
        {
            if (this.ContainsKey(FieldName))
                return this[FieldName];
            else
                return null;
        }

        /// <summary>
        /// Walks the fields in name order and compares captions without regard to case, so if two
        /// fields share a caption the one whose name sorts first is returned.
        /// </summary>
        public FilterField GetFieldInfoByCaption(string Caption)
        {
            foreach (FilterField Field in this.Values)
            {
                if (String.Compare(Field.Caption, Caption, true) == 0)
                    return Field;
            }

            return null;
        }

        public new void Clear()
        {
            base.Clear();

            if (Cleared != null)
                Cleared();
        }
    }
}
