using System.Collections.Generic;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Settings
{
    /// <summary>
    /// CymeDor project settings (e.g. default locations).
    /// </summary>
    public class ProjectSettings : LantariaSingletonSettingsBase<ProjectSettings>
    {
        #region private fields
        /// <summary>
        /// Stays null until RecentProjectsList is assigned; RecentProjects returns this same list,
        /// so callers change the stored list directly.
        /// </summary>
        private List<string> m_recentProjects;
        #endregion
        #region Project

        /// <summary>
        /// Private, so the setting is kept as one ';'-separated string rather than a list.
        /// </summary>
        [LantariaSetting("Projects.ProjectLocation.RecentProjectsList", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "")]
        private string RecentProjectsList
        {
            get
            {
                // Joins with ';', e.g. ["A","B"] gives "A;B". A path containing ';' will be split
                // apart when read back.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < m_recentProjects.Count; i++)
                {
                    if (i > 0)
                    {
                        sb.Append(";");
                    }
                    sb.Append(m_recentProjects[i]);
                }
                return sb.ToString();
            }
            set
            {
                // An empty stored string splits to one empty entry, so the list then holds [""],
                // not an empty list. A null value throws.
                string[] recentProjects = value.Split(';');
                m_recentProjects = new List<string>(recentProjects.Length);
                for (int i = 0; i < recentProjects.Length; i++)
                {
                    m_recentProjects.Add(recentProjects[i]);
                }
            }
        }

        [LantariaSetting("Projects.ProjectLocation.DefaultProjectLocation", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, @"$MyDocuments$\CymeDor\Projects")]
        public string DefaultProjectLocation { get; set; }

        /// <summary>
        /// Has no LantariaSetting attribute, so it is not persisted; only Clone copies it.
        /// </summary>
        public string DefaultDataBasketLocation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Load Prev Project when starting CymeDor.
        /// </summary>
        /// <value>
        /// If <b>true</b>, load previous Project on startup.
        /// </value>
        [LantariaSetting("Projects.ProjectLocation.LoadPrevProjectOnStartup", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "false")]
        public bool LoadPrevProjectOnStartup { get; set; }

        /// <summary>
        /// Gets the recent project list.
        /// </summary>
        /// <value>
        /// The recent project list.
        /// </value>
        public List<string> RecentProjects { get { return m_recentProjects; } }

        #endregion

        public override ProjectSettings Clone()
        {
            ProjectSettings settings = new ProjectSettings();

            // Copying the joined string makes the clone's list a new one, so changing it does not
            // touch the singleton's list.
            settings.RecentProjectsList = Instance.RecentProjectsList;
            settings.DefaultDataBasketLocation = Instance.DefaultDataBasketLocation;
            settings.DefaultProjectLocation = Instance.DefaultProjectLocation;
            settings.LoadPrevProjectOnStartup = Instance.LoadPrevProjectOnStartup;

            return settings;
        }
    }
}
