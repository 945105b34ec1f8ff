/*
 * Renames the current project, moving its file on disk when one exists. When a file name exists,
 * the new path keeps the old directory and extension; e.g. dir/old.ext with name "new" becomes
 * dir/new.ext. If that path already exists, nothing changes and false is returned. Without a file,
 * only the in-memory name is set.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.Winform;

namespace ch.AlraBex.Lantaria.Client.Vision
{

    public class ProjectNameController : IDisposable
    {
        #region Constructor

        public ProjectNameController(ProjectManager projectManager, CoreProject coreProject)
        {
            if (projectManager == null)
            {
                throw new ArgumentNullException(nameof(projectManager));
            }

            if (coreProject == null)
            {
                throw new ArgumentNullException(nameof(coreProject));
            }

            m_projectManager = projectManager;
            m_coreProject = coreProject;
        }

        #endregion

        #region Public methods

        public bool TrySetProjectName(string name)
        {
            if (!string.IsNullOrEmpty(m_projectManager.FileName))
            {
                var directory = Path.GetDirectoryName(m_projectManager.FileName);
                var extension = Path.GetExtension(m_projectManager.FileName);

                if (directory == null)
                {
                    throw new InvalidOperationException(@"Could not determine the parent directory of the current project.");
                }

                var fileName = Path.Combine(directory, name) + extension;

                // The file is renamed before the in-memory name is updated, so if Rename throws,
                // the project name stays as it was.
                if (!File.Exists(fileName))
                {
                    m_projectManager.Rename(fileName);
                    m_coreProject.Name = name;
                    return true;
                }

                return false;
            }

            m_coreProject.Name = name;
            return true;
        }

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #region Privates

        private readonly CoreProject m_coreProject;
        private readonly ProjectManager m_projectManager;

        #endregion
    }

}
