/*
 * Represents a way of grouping plot series, identified by a Guid. Two predefined instances are
 * registered in a static dictionary when the type initializes, and each instance reads its display
 * name lazily from this type's resources.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class GroupingType
    {
        #region private members

        private const string RESOURCE_KEY = "groupingType";
        private const string NAME_RESOURCE_KEY = "name";
        private readonly Guid m_id;
        private string m_name;
        /// <summary>
        /// Static initializers run in textual order, so the resource manager and the dictionary
        /// must stay declared above GroupAll and UngroupAll, which use the dictionary through
        /// AddGroupingType.
        /// </summary>
        private static readonly System.Resources.ResourceManager m_resourceManager =
            new System.Resources.ResourceManager(typeof(GroupingType)) { IgnoreCase = true };
        private static readonly Dictionary<Guid, GroupingType> m_allGroupingTypes = new Dictionary<Guid, GroupingType>();

        public static readonly GroupingType GroupAll = AddGroupingType(new Guid(PlotDisplayModeIds.GROUP_ALL));
        public static readonly GroupingType UngroupAll = AddGroupingType(new Guid(PlotDisplayModeIds.UNGROUP_ALL));
        #endregion

        #region public properties

        public Guid Id
        {
            get { return this.m_id; }
        }

        public string Name
        {
            get
            {
                // Builds a key like groupingType.<id>.name, with the Guid in its default
                // hyphenated form. If the resource is missing, GetString returns null and the
                // lookup runs again on the next access.
                if (string.IsNullOrEmpty(this.m_name))
                {
                    string key = string.Format("{0}.{1}.{2}", RESOURCE_KEY, this.m_id, NAME_RESOURCE_KEY);
                    this.m_name = m_resourceManager.GetString(key);
                }
                return this.m_name;
            }
        }

        #endregion

        #region constructor

        public GroupingType(Guid id)
        {
            this.m_id = id;
        }

        #endregion

        #region public methods

        public override string ToString()
        {
            return this.Name;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Dictionary.Add throws on a duplicate id. Instances created through the public
        /// constructor are not added.
        /// </summary>
        private static GroupingType AddGroupingType(Guid id)
        {
            GroupingType groupingType = new GroupingType(id);
            m_allGroupingTypes.Add(id, groupingType);
            return groupingType;
        }

        #endregion
    }
}
