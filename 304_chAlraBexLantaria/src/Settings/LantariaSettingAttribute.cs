using System;
using System.Text.RegularExpressions;

namespace ch.AlraBex.Lantaria.Settings
{
    /// <summary>
    /// Identifies a property as a Lantaria%s setting.
    /// </summary>
    /// <remarks>
    /// If you want the LANTARIA setting mechanism to manage this properties setting, simply define a property for the settings instance
    /// and decorate it with the <see cref="LantariaSettingAttribute"/>.
    /// The setting mechanism will then take care of automatically reading the value from the defined settings location
    /// and set the property accordingly.
    /// </remarks>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public partial class LantariaSettingAttribute : Attribute
    {
        /// <summary>
        /// A setting name is dot-separated segments, each starting with a letter and continuing
        /// with letters or digits, for example "Convention.ViewDirection". Underscores, spaces and
        /// empty segments are rejected.
        /// </summary>
        private const string NamePattern = "^[A-Za-z][A-Za-z0-9]*(\\.[A-Za-z][A-Za-z0-9]*)*$";

        private readonly string m_name;
        private readonly LantariaSettingUserScope m_userScope;
        private readonly LantariaSettingApplicationScope m_applicationScope;
        private readonly string m_defaultValue;

        /// <summary>
        /// Gets the name of this setting.
        /// </summary>
        public string Name => m_name;

        /// <summary>
        /// Gets the user scope of this setting.
        /// </summary>
        public LantariaSettingUserScope UserScope => m_userScope;

        /// <summary>
        /// Gets the application scope of this setting.
        /// </summary>
        public LantariaSettingApplicationScope ApplicationScope => m_applicationScope;

        /// <summary>
        /// Gets a default value for this setting.
        /// </summary>
        /// <remarks>The default value can reference environment variables.</remarks>
        public string DefaultValue => m_defaultValue;

        /// <summary>
        /// An invalid name throws when the attribute is read through reflection, not when the code
        /// compiles.
        /// </summary>
        public LantariaSettingAttribute(string name, LantariaSettingUserScope userScope, LantariaSettingApplicationScope applicationScope, string defaultValue)
        {
            if (!Regex.IsMatch(name, NamePattern))
            {
                throw new ArgumentException(string.Format("'{0}' is not a valid setting name.", name), "name");
            }

            m_name = name;
            m_userScope = userScope;
            m_applicationScope = applicationScope;
            m_defaultValue = ParseDefaultValue(defaultValue);
        }

        /// <summary>
        /// Expands the first %SpecialFolder% token found, where the folder name is an
        /// Environment.SpecialFolder name. All occurrences of that one name are replaced, but any
        /// second, different token stays literal.
        /// </summary>
        private static string ParseDefaultValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            foreach (var specialFolderName in Enum.GetNames(typeof(Environment.SpecialFolder)))
            {
                var folderNamePattern = string.Format(@"%{0}%", specialFolderName);
                // The pattern is a regex match on the plain folder name, which works because enum
                // names contain only letters and digits.
                if (Regex.IsMatch(value, folderNamePattern))
                {
                    value = Regex.Replace(
                        input: value, 
                        pattern: folderNamePattern, 
                        replacement: Environment.GetFolderPath((Environment.SpecialFolder) Enum.Parse(typeof (Environment.SpecialFolder), specialFolderName)));
                    return value;
                }
            }

            return value;
        }
    }


}
