using System;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ChangeDataDirectory
{
    /// <summary>
    /// Implements the execution of the <see cref="ChangeDataDirectoryAction"/> task
    /// </summary>
    internal class ChangeDataDirectoryActionExecuter
    {
        public ChangeDataDirectoryActionExecuter(HostNode node)
        {
        }

        /// <summary>
        /// Gets the current data directory that is used
        /// </summary>
        /// <param name="gotoExistingParent">a value that indicates the method should search for the nearest parent if the folder does not exists.</param>
        /// <returns>a string presenting the nearest folder to the current data directory.</returns>
        public string GetCurrentDataDirectory(bool gotoExistingParent)
        {
            try
            {
               var dataDirectory = LantariaEnvironment.Instance.GetFolder(LantariaEnvironment.SpecialFolder.LocalUserApplicationData);

                // Used to offer a starting folder that exists, for example when the configured
                // folder was deleted.
                if (gotoExistingParent)
                {
                    var parentDir = dataDirectory;

                    // Climbs one level at a time until an existing folder or the root's null
                    // parent is reached.
                    while (parentDir != null && !parentDir.Exists)
                        parentDir = parentDir.Parent;

                    // Null when no ancestor exists, such as a missing drive; callers must handle
                    // it.
                    return parentDir != null ? parentDir.FullName : null;
                }

                // Without the walk the path is returned whether or not it exists.
                return dataDirectory.FullName;
            }
            catch (System.Security.SecurityException ex)
            {
                // Security and access failures are wrapped into one exception type with a resource
                // message so callers catch only ApplicationException.
                throw new ApplicationException(string.Format(ChangeDataDirectoryResources.SecurityErrorMessage, ex.Message), ex);
            }
            catch (System.UnauthorizedAccessException ex)
            {
                throw new ApplicationException(string.Format(ChangeDataDirectoryResources.SecurityErrorMessage, ex.Message), ex);
            }
        }

        /// <summary>
        /// Change the data directory
        /// </summary>
        /// <param name="dataDirectory">the directory</param>
        /// <exception cref="System.ApplicationException">thrown if the data directory can't be changed.</exception>
        public void SetDataDirectory(string dataDirectory)
        {
            // Every failure type listed here surfaces as ApplicationException, matching the
            // documented contract.
            try
            {
                var directory = new System.IO.DirectoryInfo(dataDirectory);
                LantariaEnvironment.Instance.SetCymeDorDataFolder(directory);
            }
            catch (System.Security.SecurityException ex)
            {
                throw new ApplicationException(string.Format(ChangeDataDirectoryResources.SecurityErrorMessage, ex.Message), ex);
            }
            catch (System.UnauthorizedAccessException ex)
            {
                throw new ApplicationException(string.Format(ChangeDataDirectoryResources.SecurityErrorMessage, ex.Message), ex);
            }
            catch (InvalidOperationException ex)
            {
                // Keeps the message unchanged, since it already describes why the folder could not
                // be set.
                throw new ApplicationException(ex.Message, ex);
            }
        }

    }
}
