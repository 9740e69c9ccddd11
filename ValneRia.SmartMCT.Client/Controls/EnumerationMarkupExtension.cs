/*
 * Provides XAML markup extensions that turn an enum type into an array of EnumerationMember items,
 * each pairing a member's value with its DescriptionAttribute text or, lacking one, its name. The
 * base class lists every value of the given enum, leaving out any that are named in Excepts. The
 * derived class lists only the InputTypeValues members whose MeterTypeAttribute matches the meter
 * type passed to its constructor. Both build a new array on each ProvideValue call, in the order
 * Enum.GetValues returns, which is by underlying value.
 */
using System;
using System.Linq;
using System.Windows.Markup;
using System.ComponentModel;

namespace ValneRia.SmartMCT.Client.Controls
{
    public class EnumerationMarkupExtension : MarkupExtension
    {
        /// <summary>
        /// The type of Enum used as instance source.
        /// </summary>
        private Type _enumType;

        /// <summary>
        /// Creates a new instance of the EnumerationMarkupExtension class based on a specified enumeration type.
        /// </summary>
        /// <param name="enumType"></param>
        public EnumerationMarkupExtension(Type enumType)
        {
            // Without this check, a null argument would equal the still-null backing field, so the
            // setter would return early and leave EnumType null.
            if (enumType == null) { throw new ArgumentNullException("enumType"); }
            EnumType = enumType;
        }
        /// <summary>
        /// A value is dropped when its ToString name occurs anywhere in this text. Separators are
        /// therefore free-form, and a member whose name sits inside a longer listed name is dropped
        /// too.
        /// </summary>
        public string Excepts { get; set; }

        /// <summary>
        /// Gets the underlying Enum type for creating the enumeration members from.
        /// </summary>
        public Type EnumType
        {
            get { return _enumType; }
            private set
            {
                if (_enumType == value) return;
                // A nullable enum type is stored as its enum type, whose values are listed.
                var enumType = Nullable.GetUnderlyingType(value) ?? value;
                // A non-enum type fails here, when the extension is constructed, rather than later
                // inside Enum.GetValues.
                if (!enumType.IsEnum) { throw new ArgumentException("Type must be an Enum."); }
                _enumType = enumType;
            }
        }

        /// <summary>
        /// Returns an array of EnumerationMembers with an entry for each enum value.
        /// </summary>
        /// <param name="serviceProvider"></param>
        /// <returns></returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var enLst = Enum.GetValues(EnumType);

            if (!string.IsNullOrWhiteSpace(Excepts))
            {
                return enLst.Cast<object>().Where(
                    delegate (object enumValue)
                    {
                        return !Excepts.Contains(enumValue.ToString());
                    }).Select(
                    delegate (object enumValue)
                    {
                        return new EnumerationMember()
                        {
                            Value = enumValue,
                            Description = GetDescription(enumValue)
                        };
                    }
                ).ToArray();
            }

            return enLst.Cast<object>()
                .Select(
                delegate (object enumValue)
                {
                    return new EnumerationMember()
                    {
                        Value = enumValue,
                        Description = GetDescription(enumValue)
                    };
                }
            ).ToArray();
        }

        private string GetDescription(object enumValue)
        {
            // GetField finds the member by its name; Enum.GetValues only yields named members, so
            // the field lookup has a name to match.
            var descriptionAttribute = EnumType
                .GetField(enumValue.ToString())
                .GetCustomAttributes(typeof (DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute;

            return descriptionAttribute != null
                ? descriptionAttribute.Description
                : enumValue.ToString();
        }

        /// <summary>
        /// The item type that XAML lists bind to: Description is the display text and Value is the
        /// enum value itself.
        /// </summary>
        public class EnumerationMember
        {
            public string Description { get; set; }
            public object Value { get; set; }
        }
    }

    public class MeterInputTypeEnumerationExtension:EnumerationMarkupExtension
    {
        private Constants.MeterType _meterType;

        /// <summary>
        /// The listed enum is fixed to InputTypeValues; the meter type passed in decides which of
        /// its members appear.
        /// </summary>
        public MeterInputTypeEnumerationExtension(Constants.MeterType meterType):base(typeof(Constants.InputTypeValues))
        {
            MeterType = meterType;
        }

        public Constants.MeterType MeterType
        {
            get { return _meterType; }
            private set
            {
                if (_meterType == value) return;
                _meterType = value;
            }
        }


        /// <summary>
        /// Round-trips the value through Enum.Parse, then keeps it only if its field carries a
        /// MeterTypeAttribute equal to MeterType. Members without the attribute yield false, and so
        /// does any exception thrown while reading the attribute.
        /// </summary>
        private bool FilterInvoke(object obj)
        {
            var enumValue = Enum.Parse(EnumType, obj.ToString());
            try
            {
                var attribute = EnumType.GetField(enumValue.ToString()).GetCustomAttributes(typeof(Attributes.MeterTypeAttribute), false).FirstOrDefault() as Attributes.MeterTypeAttribute;
                return attribute != null && (attribute.MeterType == MeterType);
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// This override replaces the base listing and never reads Excepts, so only the meter-type
        /// filter applies.
        /// </summary>
        public override object ProvideValue(System.IServiceProvider serviceProvider)
        {
            var enLst = Enum.GetValues(EnumType);

            return enLst.Cast<object>().Where(
                delegate (object enumValue)
                {
                    return FilterInvoke(enumValue);
                }).Select(
                delegate (object enumValue)
                {
                    return new EnumerationMember()
                    {
                        Value = enumValue,
                        Description = GetDescription(enumValue)
                    };
                }
            ).ToArray();
        }


        /// <summary>
        /// Does the same lookup as the base GetDescription, which is private and so cannot be
        /// called from here.
        /// </summary>
        private string GetDescription(object enumValue)
        {
            var descriptionAttribute = EnumType
                .GetField(enumValue.ToString())
                .GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute;

            return descriptionAttribute != null
                ? descriptionAttribute.Description
                : enumValue.ToString();
        }

    }
}
