using System;
using System.Reflection;

namespace Lantaria.Configuration.Utils
{
    public static class EnumUtilities
    {
        public static void BindCustomValues(object target)
        {
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }
            foreach (PropertyInfo property in target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (!property.PropertyType.IsEnum || !property.CanRead || !property.CanWrite || property.GetIndexParameters().Length != 0)
                {
                    continue;
                }
                if (property.PropertyType.IsDefined(typeof(FlagsAttribute), false))
                {
                    continue;
                }
                object value = property.GetValue(target, null);
                if (!Enum.IsDefined(property.PropertyType, value))
                {
                    Array values = Enum.GetValues(property.PropertyType);
                    property.SetValue(target, values.Length > 0 ? values.GetValue(0) : Activator.CreateInstance(property.PropertyType), null);
                }
            }
        }
    }
}
