/*
 * Turns types, members, enum values and resource keys into display text through reflection. Member
 * lookups by name go through GetMemberInfo, and display names come from DisplayNameAttribute via
 * GetAttribute; when the attribute is missing the result is a visible placeholder or a false
 * return. Enum values are mapped to their field first.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Model;

namespace ch.AlraBex.Lantaria
{
    public static partial class LantariaLocalizationHelper
    {
        /// <summary>
        /// Reads a static property named resourceKey, public or not, in the way generated resource
        /// classes expose strings; an unknown key returns the key itself, and a property whose
        /// value is not a string throws on the cast.
        /// </summary>
        public static string LookupResource(Type resourceManagerProvider, string resourceKey)
        {
            PropertyInfo property = resourceManagerProvider.GetProperty(resourceKey, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public);

            return property == null ? resourceKey : (string) property.GetValue(null, null);
        }

        public static T GetAttribute<T>(this MemberInfo member) where T : Attribute
        {
            // Inherited attributes are ignored, and more than one attribute of type T makes
            // SingleOrDefault throw.
            return (T) member.GetCustomAttributes(typeof(T), false).SingleOrDefault();
        }

        public static string GetPropertyDisplayName(Type ownerType, string propertyName)
        {
            return GetPropertyDisplayName(GetMemberInfo(ownerType, propertyName));
        }

        public static bool TryGetPropertyDisplayName(Type ownerType, string propertyName, out string propertyDisplayName)
        {
            return TryGetPropertyDisplayName(GetMemberInfo(ownerType, propertyName), out propertyDisplayName);
        }

        public static string ConvertEnumValueToDisplayName(this Enum value)
        {
            return ConvertEnumValueToDisplayName((object)value);
        }

        public static string ConvertEnumValueToDisplayName(object? value)
        {
            if (value != null)
            {
                // The field is looked up by the value's name, so a combined flags value ("A, B")
                // or an undefined number ("7") finds no field and yields an empty string.
                FieldInfo? fieldInfo = value.GetType().GetField(value.ToString());

                if (fieldInfo != null)
                {
                    return GetPropertyDisplayName(fieldInfo);
                }
            }

            return string.Empty;
        }

        public static string GetPropertyDisplayName(MemberInfo memberInfo)
        {
            string? propertyDisplayName;

            DisplayNameAttribute? displayNameAttribute = memberInfo.GetAttribute<DisplayNameAttribute>();
            if (displayNameAttribute != null)
            {
                propertyDisplayName = displayNameAttribute.DisplayName;
            }
            else
            {
                // The fallback text names the declaring type and the member, so a missing
                // attribute shows up on screen instead of failing.
                propertyDisplayName = "No property display name (" + memberInfo?.DeclaringType?.FullName + "." + memberInfo?.Name + ")";
            }

            return propertyDisplayName;
        }

        public static bool TryGetPropertyDisplayName(MemberInfo memberInfo, out string? propertyDisplayName)
        {
            DisplayNameAttribute? displayNameAttribute = memberInfo.GetAttribute<DisplayNameAttribute>();
            if (displayNameAttribute != null)
            {
                propertyDisplayName = displayNameAttribute.DisplayName;
                return true;
            }
            propertyDisplayName = null;
            return false;
        }

        /// <summary>
        /// Checks in order: the IElementDescriptor name, then an enum member's
        /// LocalizedDisplayNameAttribute, then ToString; a null value returns null.
        /// </summary>
        public static string GetValueDisplayName<T>(T value)
        {
            if (value is IElementDescriptor descriptor)
            {
                return descriptor.Name;
            }

            Type? typeOfT = value?.GetType();
            if (typeOfT != null && typeOfT.IsEnum)
            {
                LocalizedDisplayNameAttribute? attribute = typeOfT.GetMember(value!.ToString()!).FirstOrDefault()?.GetCustomAttribute<LocalizedDisplayNameAttribute>();

                return attribute != null ? attribute.DisplayName : value.ToString();
            }
            return value?.ToString();
        }

        public static string? GetClassDisplayName(Type type)
        {
            DisplayNameAttribute? displayNameAttribute = type.GetAttribute<DisplayNameAttribute>();
            return displayNameAttribute?.DisplayName;
        }

        /// <summary>
        /// Public instance members are tried before non-public ones, static members are never
        /// found, and the first match wins for overloaded names; a name found in neither throws
        /// ArgumentException.
        /// </summary>
        private static MemberInfo GetMemberInfo(Type ownerType, string propertyName)
        {
            MemberInfo memberInfo = ownerType.GetMember(propertyName, BindingFlags.Instance | BindingFlags.Public).FirstOrDefault();
            if (memberInfo == null)
            {
                memberInfo = ownerType.GetMember(propertyName, BindingFlags.Instance | BindingFlags.NonPublic).FirstOrDefault();
                if (memberInfo == null)
                {
                    throw new ArgumentException($"Property {propertyName} does not exist in type {ownerType.FullName}", nameof(propertyName));
                }
            }

            return memberInfo;
        }
    }
}
