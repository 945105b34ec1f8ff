using System;

using ObjectModel = System.ComponentModel;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common;
using Packages = ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Client.Core.Services.Project
{
    /// <summary>
    /// Possible states for a <see cref="IProject"/>.
    /// </summary>
    public enum ProjectStatus
    {
        /// <summary>
        /// No project has been loaded.
        /// </summary>
        Closed,

        /// <summary>
        /// A project has been created but not saved yet.
        /// </summary>
        New,

        /// <summary>
        /// A project has been loaded or saved but no modification have occurred since.
        /// </summary>
        Opened,

        /// <summary>
        /// A project has been loaded or saved but has been modifed since.
        /// </summary>
        Modified,

        Opening,
    }

    /// <summary>
    /// Provides extension methods for the <see cref="ProjectStatus"/> enum.
    /// </summary>
    public static class ProjectStatusExtensions
    {
        /// <summary>
        /// Provides a value indicating whether a <see cref="ProjectStatus"/> can be considered opened.
        /// </summary>    
        public static bool IsOpen(this ProjectStatus projectStatus)
        {
            // New is not counted as open, even though a configuration exists.
            return (projectStatus == ProjectStatus.Modified)
                || (projectStatus == ProjectStatus.Opened);
        }

        /// <summary>
        /// Provides a value indicating whether a <see cref="ProjectStatus"/> allows the **Create** action.
        /// </summary>    
        public static bool CanCreate(this ProjectStatus projectStatus)
        {
            // Create and Open are allowed from every state except New.
            return (projectStatus == ProjectStatus.Closed)
                || (projectStatus == ProjectStatus.Opened)
                || (projectStatus == ProjectStatus.Modified);
        }

        /// <summary>
        /// Provides a value indicating whether a <see cref="ProjectStatus"/> allows the **Open** action.
        /// </summary>    
        public static bool CanOpen(this ProjectStatus projectStatus)
        {
            return (projectStatus == ProjectStatus.Closed)
                || (projectStatus == ProjectStatus.Opened)
                || (projectStatus == ProjectStatus.Modified);
        }

        /// <summary>
        /// Provides a value indicating whether a <see cref="ProjectStatus"/> allows the **Save** action.
        /// </summary>    
        public static bool CanSave(this ProjectStatus projectStatus)
        {
            // Save is allowed only with unsaved changes; a New project has to use Save As first,
            // and Save As accepts New here.
            return (projectStatus == ProjectStatus.Modified);
        }

        /// <summary>
        /// Provides a value indicating whether a <see cref="ProjectStatus"/> allows the **Save As** action.
        /// </summary>    
        public static bool CanSaveAs(this ProjectStatus projectStatus)
        {
            return (projectStatus == ProjectStatus.New)
                || (projectStatus == ProjectStatus.Opened)
                || (projectStatus == ProjectStatus.Modified);
        }

        /// <summary>
        /// Provides a value indicating whether a <see cref="ProjectStatus"/> allows the **Close** action.
        /// </summary>    
        public static bool CanClose(this ProjectStatus projectStatus)
        {
            // Close is refused only for Closed.
            return (projectStatus == ProjectStatus.New)
                || (projectStatus == ProjectStatus.Opened)
                || (projectStatus == ProjectStatus.Modified);
        }
    }


    /// <summary>
    /// Provides automation event arguments whenever <see cref="ProjectStatus"/> changes.
    /// </summary>
    public class ProjectStatusChangedEventArgs : EventArgs
    {
        #region Properties
        /// <summary>
        /// Gets a <see cref="ProjectStatus"/> specifying the new status the project was changed to.
        /// </summary>
        public ProjectStatus Status { get; }
        #endregion

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="status">The new <see cref="ProjectStatus"/> the project was changed to.</param>
        public ProjectStatusChangedEventArgs(ProjectStatus status)
        {
            // Holds the status being changed to; the earlier status is not carried.
            this.Status = status;
        }
    }
}
