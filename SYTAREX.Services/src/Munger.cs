/*
 * Reads and writes public instance members of any object by name through reflection, looking for a
 * property first and falling back to a field. SetValue passes each value through ChangeType, so
 * loosely typed data such as database cells can be assigned to typed members. GetObjectData turns
 * every field and/or readable property into text through SafeDataCaster.ToString.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SYTAREX.Services
{
    /// <summary>
    /// Reads and writes public properties and fields of an object by name.
    /// </summary>
    public static class Munger
    {
        /// <summary>
        /// Static and non-public members are never found.
        /// </summary>
        const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance;

        public static object GetValue(object Target, string Name)
        {
            PropertyInfo property = Target.GetType().GetProperty(Name, Members);
            if (property != null) return property.GetValue(Target, null);
            // An unknown name returns null, the same as a member whose value is null.
            return Target.GetType().GetField(Name, Members)?.GetValue(Target);
        }

        /// <summary>
        /// Converts Value to the member's type (DBNull as null); throws when it cannot.
        /// </summary>
        public static void SetValue(object Target, string Name, object Value)
        {
            PropertyInfo property = Target.GetType().GetProperty(Name, Members);
            if (property != null)
                property.SetValue(Target, ChangeType(Value, property.PropertyType), null);
            else
            {
                FieldInfo field = Target.GetType().GetField(Name, Members);
                // With no such field nothing happens; the null-conditional call skips evaluating
                // ChangeType too.
                field?.SetValue(Target, ChangeType(Value, field.FieldType));
            }
        }

        static object ChangeType(object Value, Type type)
        {
            // Null and DBNull both become null before any type check.
            if (Value == null || Value is DBNull) return null;
            // Nullable targets are unwrapped, so an int? member accepts a plain int or "5".
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsInstanceOfType(Value)) return Value;
            // Enums come from a name string through Enum.Parse or from a number through
            // Enum.ToObject.
            if (type.IsEnum) return Value is string ? Enum.Parse(type, (string)Value) : Enum.ToObject(type, Value);
            // Other cases go through Convert, e.g. "3" to int gives 3; unconvertible text throws.
            return Convert.ChangeType(Value, type);
        }

        /// <summary>
        /// Name and text of each public field and/or readable property.
        /// </summary>
        public static Dictionary<string, string> GetObjectData(object Target, bool Fields, bool Properties)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (Fields)
                foreach (FieldInfo field in Target.GetType().GetFields(Members))
                    result[field.Name] = SafeDataCaster.ToString(field.GetValue(Target));
            if (Properties)
                foreach (PropertyInfo property in Target.GetType().GetProperties(Members))
                    if (property.CanRead && property.GetIndexParameters().Length == 0)
                        result[property.Name] = SafeDataCaster.ToString(property.GetValue(Target, null));
            return result;
        }
    }
}
