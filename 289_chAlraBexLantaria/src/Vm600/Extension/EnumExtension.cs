#region using

using System;
using System.ComponentModel;
using System.Linq;
using Lantaria = ch.AlraBex.Lantaria;

#endregion

namespace ch.AlraBex.Lantaria.Vm600.Extension
{
    /// <summary>
    /// Extension methods on enum.
    /// </summary>
    public static class EnumExtension
    {
        /// <summary>
        /// Gets the localized / display name string of the Enum value. For example: TwoChannelFilter Enum field HP1_20Hz_TF_AP4 attributed with LocalizedDisplayName 
        /// gets the "high pass 1 with 20Hz and AP4" string.
        /// </summary>
        /// <param name="enumeration">The <see cref="Enum"/> instance.</param>
        /// <returns>A localized/display name of the enum value</returns>
        public static String GetLocalizedString(this Enum enumeration)
        {
            // ToString gives the field name for a defined value; for a combined flags value or an
            // undefined number no member matches and the array is empty.
            System.Reflection.MemberInfo[] memInfo = enumeration.GetType().GetMember(enumeration.ToString());
            if (memInfo.Length > 0)
            {
                // Only the first LocalizedDisplayNameAttribute counts, and inherited attributes
                // are not searched.
                object[] attrs = memInfo[0].GetCustomAttributes(typeof (Lantaria.LocalizedDisplayNameAttribute), false);
                if (attrs.Any())
                {
                    return ((Lantaria.LocalizedDisplayNameAttribute) attrs.ElementAt(0)).DisplayName;
                }
            }
            // Falls back to the raw enum name when no display name is attributed.
            return enumeration.ToString();
        }
    }
}
