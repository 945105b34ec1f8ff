using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.WelcomeCenter
{
    /// <summary>
    /// Interface for fields displaying application information.
    /// </summary>
    public interface IApplicationField
    {
        /// <summary>
        /// Gets or sets application info.
        /// </summary>
        /// <value>The application info.</value>
        ApplicationInfo AppInfo
        {
            // Implementations should return the application shown by this tile.
            get;
            // Setting this replaces the application the tile represents.
            set;
        }

        /// <summary>
        /// Refreshes the project database area.
        /// </summary>
        void RefreshProjectDatabaseArea(WebBrowser browser, HtmlElement projectAreaLink);
    }
}
