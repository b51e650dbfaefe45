/*
 * Maps enum members to and from the text in their DescriptionAttribute, XmlEnumAttribute or
 * DisplayAttribute, falling back to the member name, and converts values between enum types by
 * name. Text lookups scan the enum's fields by reflection and return the first match or
 * default(T). Value lookups go through GetAttribute, which finds the field named by the value's
 * ToString, so a value that is not a single named member falls back to ToString.
 */
using Auxiliar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace LeitorTintometrico.Infraestructure
{
    public static class EnumExtension
    {
        public static T GetEnumByDescription<T>(int description)
        {
            return GetEnumByDescription<T>(description.ToString());

        }

        /// <summary>
        /// Per field, only the first attribute kind present is tried, in the order Description,
        /// XmlEnum, Display, then the field name. Both sides are trimmed and compared
        /// case-sensitively. A null or unmatched input yields default(T), which for
        /// Enums.MarcasTintas is 0, not a named member.
        /// </summary>
        public static T GetEnumByDescription<T>(string description)
        {
            // Unwrapping Nullable<T> lets callers ask for TEnum? and get null instead of a zero
            // member when nothing matches.
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (!type.IsEnum)
                throw new ArgumentException("T só pode ser do tipo Enum");

            foreach(var field in type.GetFields())
            {
                if (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute dscAttribute)
                {
                    if (dscAttribute.Description.Trim() == description?.Trim())
                        return (T)field.GetValue(null);
                }else if (Attribute.GetCustomAttribute(field, typeof(XmlEnumAttribute)) is XmlEnumAttribute xmlEnumAttribute)
                {
                    if (xmlEnumAttribute.Name.Trim() == description?.Trim())
                        return (T)field.GetValue(null);
                }else if (Attribute.GetCustomAttribute(field, typeof(DisplayAttribute)) is DisplayAttribute displayAttribute)
                {
                    if (displayAttribute.Description.Trim() == description?.Trim())
                        return (T)field.GetValue(null);
                }
                else
                {
                    if (field.Name.Trim() == description?.Trim())
                        return (T)field.GetValue(null);
                }

            }

            return default;
        }

        /// <summary>
        /// The int becomes its string, so 5 matches ShortName "5" and returns
        /// CorantesColorbraz.PTO, whose value is 16, not a member valued 5.
        /// </summary>
        public static T GetEnumByShortName<T>(int shortName)
        {
            return GetEnumByShortName<T>(shortName.ToString());
        }

        /// <summary>
        /// Checks DisplayAttribute.ShortName when the field has that attribute and the field name
        /// otherwise, trimming both ends.
        /// </summary>
        public static T GetEnumByShortName<T>(this string shortName)
        {
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);

            if (!type.IsEnum)
                throw new ArgumentException("T só pode ser do tipo Enum");

            foreach (var field in type.GetFields())
            {

                if (Attribute.GetCustomAttribute(field, typeof(DisplayAttribute)) is DisplayAttribute displayAttribute)
                {
                    if (displayAttribute.ShortName?.Trim() == shortName?.Trim())
                        return (T)field.GetValue(null);
                }
                else
                {
                    if (field.Name?.Trim() == shortName?.Trim())
                        return (T)field.GetValue(null);
                }
            }

            return default;
        }

        /// <summary>
        /// Finds the field by the value's name, so (CorantesColorbraz)3, which has no named member,
        /// or a null value gets null and the callers use their fallbacks.
        /// </summary>
        private static TAttribute GetAttribute<TAttribute>(this Enum value) where TAttribute : Attribute
        {
            var type = value?.GetType();
            var name = value?.ToString();
            var field = type?.GetField(name);
            var attribs = field?.GetCustomAttributes(typeof(TAttribute), false) as TAttribute[];

            return attribs?.FirstOrDefault();
        }

        /// <summary>
        /// For example, CorantesColorbraz.DEFAULT has no attribute and returns "DEFAULT".
        /// </summary>
        public static string GetDisplayDescription(this Enum value)
        {
            var displayAttrib = GetAttribute<DisplayAttribute>(value);
            var dscAttrib = GetAttribute<DescriptionAttribute>(value);

            return displayAttrib?.Description ??
                dscAttrib?.Description ?? 
                value?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// GetOrder is null when Order was not set, so the result is then 0.
        /// </summary>
        public static int GetDisplayOrder(this Enum value)
        {
            var attrib = GetAttribute<DisplayAttribute>(value);

            return attrib?.GetOrder() ?? default;
        }

        public static string GetDisplayShortName(this Enum value)
        {
            var attrib = GetAttribute<DisplayAttribute>(value);

            return attrib?.ShortName ?? value?.ToString() ?? string.Empty;
        }

        public static T GetDisplayXmlEnum<T>(this Enum value)
        {
            var result = value != null ? value.GetDisplayXmlEnum() : null;

            return (T)Convert.ChangeType(result, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }

        /// <summary>
        /// Entries follow GetEnumValues order, which sorts by value, and are built eagerly by
        /// ToList.
        /// </summary>
        public static IEnumerable<string> GetDescriptionList<T>() where T : Enum
            => typeof(T).GetEnumValues().Cast<T>().Select(value => GetDisplayDescription(value)).ToList();

        public static IEnumerable<string> GetShortNameList<T>() where T : Enum
            => typeof(T).GetEnumValues().Cast<T>().Select(value => GetDisplayShortName(value)).ToList();

        public static string GetDisplayXmlEnum(this Enum value)
        {
            var attrib = value != null ? value.GetAttribute<XmlEnumAttribute>() : null;
            return attrib?.Name ?? value.ToString();
        }

        /// <summary>
        /// Enum.Parse here is case-sensitive and throws when TEnum lacks the name. An unnamed
        /// value's numeric string parses by number.
        /// </summary>
        public static TEnum Parse<TEnum>(this Enum value) where TEnum : Enum
            => (TEnum)Enum.Parse(typeof(TEnum), value.ToString());

        /// <summary>
        /// OfType&lt;Enum&gt; drops non-enum elements, and ToArray forces evaluation, while the
        /// IEnumerable overload stays lazy.
        /// </summary>
        public static TEnum[] Parse<TEnum>(this Array values) where TEnum : Enum
            => values.OfType<Enum>().Parse<TEnum>().ToArray();

        public static IEnumerable<TEnum> Parse<TEnum>(this IEnumerable<Enum> values) where TEnum : Enum
            => values.Select(value => Parse<TEnum>(value));
    }
}
