using System;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria.Logging
{
    public static partial class UserActionLogger
    {
        public static void Log(Type source = null, object value = null, object newValue = null, [CallerMemberName] string action = "")
        {
            string actionDescription = action;
            if (value != null)
            {
                actionDescription += " " + value;
            }
            if (newValue != null)
            {
                actionDescription += " -> " + newValue;
            }
            Log(source?.FullName ?? string.Empty, actionDescription, Array.Empty<object>());
        }
    }
}
