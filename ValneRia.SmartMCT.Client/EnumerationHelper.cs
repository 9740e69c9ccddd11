using System;
using System.ComponentModel;
using System.Linq;

namespace ValneRia.SmartMCT.Client
{
    /// <summary>
    /// Reads the attributes placed on enum members.
    /// </summary>
    public static class EnumerationHelper
    {
        /// <summary>
        /// The member's Description attribute, or its name when it has none (or the value names no
        /// member).
        /// </summary>
        public static string GetEnumDescription(this Enum value)
        {
            var description = GetEnum<DescriptionAttribute>(value);
            return description != null ? description.Description : value.ToString();
        }

        /// <summary>
        /// The member's first attribute of the given type, or null.
        /// </summary>
        public static TAttribute GetEnum<TAttribute>(this Enum value) where TAttribute : Attribute
        {
            return GetEnumArr<TAttribute>(value).FirstOrDefault();
        }

        /// <summary>
        /// All the member's attributes of the given type; empty when the value
        /// names no member.
        /// </summary>
        public static TAttribute[] GetEnumArr<TAttribute>(this Enum value) where TAttribute : Attribute
        {
            var field = value.GetType().GetField(value.ToString());
            if (field == null)
            {
                return new TAttribute[0];
            }

            return field.GetCustomAttributes(typeof(TAttribute), false).Cast<TAttribute>().ToArray();
        }
    }
}
