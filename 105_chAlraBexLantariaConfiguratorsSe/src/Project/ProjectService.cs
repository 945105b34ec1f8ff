/*
 * Base for project services that tracks the project's lifecycle status, raises
 * ProjectStatusChanged on each status assignment and answers the Can queries from that status.
 * Subclasses supply the project and the create, open, save and close operations, and move the
 * status through the protected setter. The constructor registers the instance as an undo/redo
 * callback, so new, undone and redone actions mark the project modified while the undo/redo
 * manager is tracking.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Windows;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.Project;

public abstract class ProjectService<T> : IProjectService, IUndoRedoServiceCallback
    where T : class, IProject
{
    private ProjectStatus _status = ProjectStatus.Closed;

    protected ProjectService(IUndoRedoService undoRedoService)
    {
        // Registration runs before the derived constructor body, so the callback is registered
        // before the subclass has finished initialising.
        undoRedoService.RegisterCallback(this);
    }

    public event EventHandler<IProjectService, ProjectStatusChangedEventArgs>? ProjectStatusChanged;

    IProject IProjectService.Project => Project;

    public ProjectStatus Status
    {
        get => _status;
        // The event fires on every assignment, even when the new value equals the old one.
        protected set
        {
            _status = value;
            ProjectStatusChanged?.Invoke(this, new ProjectStatusChangedEventArgs(_status));
        }
    }

    public abstract T Project { get; }

    public bool CanOpen()
    {
        return _status.CanOpen();
    }

    public bool CanCreate()
    {
        return _status.CanCreate();
    }

    public bool CanSave()
    {
        // Saving needs both the status and the project itself to allow it.
        return _status.CanSave() && Project.CanSave();
    }

    public bool CanSaveAs()
    {
        return _status.CanSaveAs();
    }

    public bool CanClose()
    {
        return _status.CanClose();
    }

    public abstract Task CreateAsync();

    public abstract Task<bool> OpenAsync(FileProjectConfigurationSource projectConfigurationSource);

    public abstract Task<IEnumerable<ResultInfo>> OpenAsync(
        DataInterfaceProjectConfigurationSource projectConfigurationSource,
        ConfigurationStatus configurationStatus);

    public abstract Task SaveAsync();

    public abstract Task SaveAsAsync(IProjectConfigurationSource projectConfigurationSource);

    public abstract Task CloseAsync();

    public void SetStatusAsModified()
    {
        // Returning early avoids raising ProjectStatusChanged again when already modified; any
        // other status than Opened, such as Closed, throws.
        if (Status == ProjectStatus.Modified)
            return;

        if (Status != ProjectStatus.Opened)
            throw new InvalidOperationException(
                $"Cannot set project status to modified from status different than {ProjectStatus.Opened}");

        Status = ProjectStatus.Modified;
    }

    public void HandleActionRedone(RevertableAction action)
    {
        HandleUndoRedoAction();
    }

    public void HandleActionUndone(RevertableAction action)
    {
        HandleUndoRedoAction();
    }

    /// <summary>
    /// Clearing the undo history leaves the status unchanged.
    /// </summary>
    public void HandleActionsCleared()
    {
    }

    public void HandleNewAction(RevertableAction action)
    {
        HandleUndoRedoAction();
    }

    private void HandleUndoRedoAction()
    {
        // Actions recorded while tracking is off leave the status alone; while tracking, an action
        // arriving when the status is neither Opened nor Modified makes SetStatusAsModified throw.
        if (UndoRedoManager.Instance.IsTracking)
        {
            SetStatusAsModified();
        }
    }
}
