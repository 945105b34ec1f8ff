/*
 * A closed set of data cursor kinds, each identified by a Guid, whose localized name and icon are
 * read lazily from the type's resources. The static constructor creates the three known instances
 * and registers each in a Guid-keyed table that Get reads, then creates the resource manager.
 * Equality and hashing use only the Guid. Names are cached on each instance, and icons in a static
 * table keyed by current culture and then by Guid.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.Properties;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor
{
    public class DataCursorType
    {
        private const string RESOURCE_KEY = "cursorType";
        private const string NAME_RESOURCE_KEY = "name";
        public const string ICON_RESOURCE_KEY = "icon";

        public static readonly DataCursorType NoDataCursor;
        public static readonly DataCursorType SingleDataCursor;
        public static readonly DataCursorType DualDataCursor;

        private readonly Guid m_id;
        private static readonly ResourceManager m_resourceManager;
        private string m_name;

        private static readonly Dictionary<Guid, DataCursorType> m_allDataCursorTypes;
        private static readonly Dictionary<CultureInfo, Dictionary<Guid, Image>> m_iconCache;

        public Guid Id { get { return m_id; } }
        public string Name
        {
            get
            {
                // The cache test uses IsNullOrEmpty, so a name that is missing from the resources
                // is looked up again on every read. The key joins the prefix, the Guid in its
                // default hyphenated form and the suffix, with no separator.
                if (String.IsNullOrEmpty(m_name))
                {
                    var nameResourceKey = String.Format("{0}{1}{2}", RESOURCE_KEY, m_id, NAME_RESOURCE_KEY);
                    m_name = m_resourceManager.GetString(nameResourceKey);
                }
                return m_name;
            }
        }
        public Image Icon
        {
            get
            {
                // Icons are cached per LantariaCultureInfo.CurrentCulture, and the inner table for
                // a culture is created the first time that culture is seen.
                var culture = LantariaCultureInfo.CurrentCulture;
                if (!m_iconCache.ContainsKey(culture))
                {
                    m_iconCache.Add(culture, new Dictionary<Guid, Image>());
                }
                if (m_iconCache[culture].ContainsKey(m_id))
                {
                    return m_iconCache[culture][m_id];
                }
                Image iconBitmap = null;
                var iconResourceKey = String.Format("{0}{1}{2}", RESOURCE_KEY, m_id, ICON_RESOURCE_KEY);

                // A null result is cached as well, so a missing icon is looked up only once per
                // culture.
                iconBitmap = (Image)m_resourceManager.GetObject(iconResourceKey);

                if (!m_iconCache[culture].ContainsKey(m_id))
                {
                    m_iconCache[culture].Add(m_id, iconBitmap);
                }

                return iconBitmap;
            }
        }

        static DataCursorType()
        {
            m_allDataCursorTypes = new Dictionary<Guid, DataCursorType>();
            m_iconCache = new Dictionary<CultureInfo, Dictionary<Guid, Image>>();

            NoDataCursor = AddDataCursorType(new Guid("D22ABB41-B511-4843-B89C-357D53724CAD"));
            SingleDataCursor = AddDataCursorType(new Guid("E4B89368-942C-4F12-BC7D-1CF8F4E3F81B"));
            DualDataCursor = AddDataCursorType(new Guid("4CEC9B25-AD94-49dd-B8AE-909253A1B73D"));

            // This is created after the instances are registered, which works because only the
            // Name and Icon getters read it, and never during construction.
            m_resourceManager = new ResourceManager(typeof(DataCursorType))
                                    {IgnoreCase = true};
        }

        protected DataCursorType(Guid id)
        {
            m_id = id;
        }

        /// <summary>
        /// Throws KeyNotFoundException for a Guid that is not registered.
        /// </summary>
        public static DataCursorType Get(Guid id)
        {
            return m_allDataCursorTypes[id];
        }

        public override bool Equals(object obj)
        {
            var dataCursorType = obj as DataCursorType;
            // Null and any other type compare unequal. Two instances with the same Guid are equal
            // even if they were created separately.
            if (dataCursorType == null)
            {
                return false;
            }

            return m_id.Equals(dataCursorType.m_id);
        }
        
        public override int GetHashCode()
        {
            return m_id.GetHashCode();
        }

        /// <summary>
        /// The body is empty, but calling it runs the static constructor if it has not run yet.
        /// </summary>
        internal static void Register()
        {
        }

        private static DataCursorType AddDataCursorType(Guid id)
        {
            var dataCursorType = new DataCursorType(id);
            // Dictionary.Add throws on a repeated Guid, so each id can be registered only once.
            m_allDataCursorTypes.Add(id, dataCursorType);
            return dataCursorType;
        }
    }
}
