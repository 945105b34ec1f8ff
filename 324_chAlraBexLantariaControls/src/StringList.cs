#region Using Directives

// Base Directives
using System.ComponentModel;
using System.Linq;

#endregion

namespace ch.AlraBex.Lantaria.Controls
{
    /// <summary>
    /// Designer-editable component that holds key/value string pairs and returns a value by its key
    /// or by its position in the array.
    /// </summary>
    public class StringList : Component
    {
        [Browsable(true)]
        [TypeConverter(typeof(ArrayConverter))]
        public LocalizedString[] Strings { get; set; }

        public string this[string key]
        {
            get
            {
                // When keys repeat, the first match wins; an unknown key or a null array returns
                // null.
                if (Strings != null && Strings.FirstOrDefault(s => s.Key == key) != null)
                {
                    return Strings.FirstOrDefault(s => s.Key == key).Value;
                }

                return null;
            }
        }

        public string this[int index]
        {
            get
            {
                if (Strings == null)
                {
                    return null;
                }

                // Only a null array returns null; an index outside the array throws
                // IndexOutOfRangeException.
                return Strings[index].Value;
            }
        }

        /// <summary>
        /// Service class representing a localized string entry
        /// </summary>
        public class LocalizedString
        {
            [Localizable(false)]
            public string Key { get; set; }

            [Localizable(true)]
            public string Value { get; set; }

            public override string ToString()
            {
                // Used as the entry's display text, with "???" shown when the key is null or
                // empty.
                return !string.IsNullOrEmpty(Key) ? Key : "???";
            }
        }
    }
}
