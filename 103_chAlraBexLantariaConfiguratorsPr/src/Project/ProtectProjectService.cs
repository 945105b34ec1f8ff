/*
 * Manages the single current protection project through its whole life: creating, opening,
 * duplicating, saving and closing it, each inside a MonitoredTask tagged with this type's full
 * name. Create, open and duplicate first close any open project. They then set the new project and
 * its Status, publish a global event and turn undo tracking on. Close reverses this: it stops and
 * clears undo history, publishes a closed event and drops the project. Zip files ask for a
 * password through a dialog first, and encryption is changed by saving to a new file source with
 * the chosen setting.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Prism.Events;
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Infrastructure;
using ch.AlraBex.Lantaria.Configurators.Protect.Services.Definitions.Project;
using ch.AlraBex.Lantaria.Configurators.Services.Core.Project;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Localization.Common;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Wpf.Dialogs.FileEncryption;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Services.Project;

public class ProtectProjectService : ProjectService<ProtectProject>, IProtectProjectService
{
    /// <summary>
    /// The only project state; null means no project is open, and both Project properties read it.
    /// </summary>
    private ProtectProject? _project;

    private readonly IDialogService _dialogService;

    public override ProtectProject? Project => _project;

    IProtectProject? IProtectProjectService.Project => _project;

    public ProtectProjectService(IUndoRedoService undoRedoService, IDialogService dialogService)
        : base(undoRedoService)
    {
        _dialogService = dialogService;
    }

    public override async Task CreateAsync()
    {
        await MonitoredTask.ExecuteTask(() =>
            {
                // An open project is closed first, so its closed event comes before the new
                // project's created event.
                if (CanClose())
                {
                    Close();
                }

                _project = new ProtectProject();
                Status = ProjectStatus.New;

                ConfigurationCreatedGlobalEvent.Instance.Publish();

                // Tracking is switched on once the new project is set; Close is where it gets
                // switched off.
                UndoRedoManager.Instance.IsTracking = true;
            },
            GetType().FullName!);
    }

    public override async Task<bool> OpenAsync(FileProjectConfigurationSource projectConfigurationSource)
    {
        // For a zip file the password is asked for before the task starts; cancelling returns
        // false and leaves the current project open.
        if (ArchiveHelper.IsZipFile(projectConfigurationSource.FileName) && !AskForPassword(projectConfigurationSource))
        {
            return false;
        }

        await MonitoredTask.ExecuteTask(() =>
            {
                if (CanClose())
                {
                    Close();
                }

                _project = ProtectProject.Load(projectConfigurationSource, out bool hasUnsavedConversion);
                // A file converted on open but not yet saved counts as New rather than Opened.
                Status = hasUnsavedConversion ? ProjectStatus.New : ProjectStatus.Opened;

                ConfigurationOpenedGlobalEvent.Instance.Publish();

                UndoRedoManager.Instance.IsTracking = true;
            },
            GetType().FullName!);

        return true;
    }

    public async Task<bool> DuplicateAsync(FileProjectConfigurationSource projectConfigurationSource)
    {
        if (ArchiveHelper.IsZipFile(projectConfigurationSource.FileName) && !AskForPassword(projectConfigurationSource))
        {
            return false;
        }

        await MonitoredTask.ExecuteTask(() =>
            {
                if (CanClose())
                {
                    Close();
                }

                // The duplicate has no source of its own, so it is marked New and announced with
                // the created event, not the opened one.
                _project = ProtectProject.Duplicate(projectConfigurationSource);
                Status = ProjectStatus.New;

                ConfigurationCreatedGlobalEvent.Instance.Publish();

                UndoRedoManager.Instance.IsTracking = true;
            },
            GetType().FullName!);

        return true;
    }

    /// <summary>
    /// Only the Active status is supported; the results are set inside the task and returned once
    /// it has been awaited.
    /// </summary>
    public override async Task<IEnumerable<ResultInfo>> OpenAsync(DataInterfaceProjectConfigurationSource projectConfigurationSource,
        ConfigurationStatus configurationStatus)
    {
        if (projectConfigurationSource == null)
        {
            throw new ArgumentNullException(nameof(projectConfigurationSource));
        }

        if (configurationStatus != ConfigurationStatus.Active)
        {
            throw new NotSupportedException();
        }

        IEnumerable<ResultInfo>? results = null;

        await MonitoredTask.ExecuteTask(() =>
            {
                if (CanClose())
                {
                    Close();
                }

                _project = ProtectProject.Load(projectConfigurationSource, out results);
                Status = ProjectStatus.Opened;

                ConfigurationOpenedGlobalEvent.Instance.Publish();

                UndoRedoManager.Instance.IsTracking = true;
            },
            GetType().FullName!);

        return results;
    }

    public override async Task SaveAsync()
    {
        // Rewrites the project's current source, and throws when the project reports it cannot be
        // saved.
        if (!Project!.CanSave())
        {
            throw new InvalidOperationException();
        }

        await SaveAsAsync(_project!.ConfigurationSource!);
    }

    public override async Task SaveAsAsync(IProjectConfigurationSource projectConfigurationSource)
    {
        // Saving needs an open or new project; after the write the status becomes Opened and the
        // project points at the new source, so a New project counts as Opened from then on.
        switch (Status)
        {
            case ProjectStatus.Closed:
                throw new InvalidOperationException();
            case ProjectStatus.Opened:
            case ProjectStatus.New:
                await MonitoredTask.ExecuteTask(() =>
                    {
                        // The saving and saved events come before and after the write.
                        ConfigurationSavingGlobalEvent.Instance.Publish();

                        _project!.Save(projectConfigurationSource);
                        Status = ProjectStatus.Opened;

                        ConfigurationSavedGlobalEvent.Instance.Publish();
                    },
                    GetType().FullName!);
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    public override async Task CloseAsync()
    {
        // With nothing open, closing does nothing; any status other than Closed, Opened or New
        // throws.
        switch (Status)
        {
            case ProjectStatus.Closed:
                break;
            case ProjectStatus.Opened:
            case ProjectStatus.New:
                await MonitoredTask.ExecuteTask(Close,
                    GetType().FullName!);
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    public async Task ExportAsync(IConfigurationExporter configurationExporter)
    {
        await configurationExporter.ExportAsync();
    }

    public bool CanExport() => Status.CanSaveAs();

    /// <summary>
    /// Keeps the current source's encryption flag and password when writing to the new file, so an
    /// encrypted project stays encrypted there; a source that cannot be encrypted gives an
    /// unencrypted file.
    /// </summary>
    public async Task SaveProjectSourceFileAsync(string fileName)
    {
        // check if we need to encrypt
        bool isEncrypted = false;
        string? password = null;

        if (Project!.ConfigurationSource is IEncryptableProjectConfigurationSource configurationSource)
        {
            isEncrypted = configurationSource.IsEncrypted;
            password = configurationSource.EncryptionPassword;
        }

        await SaveAsAsync(new FileProjectConfigurationSource(fileName, isEncrypted)
        {
            EncryptionPassword = password
        });
    }

    public async Task<bool> EncryptProjectSourceFileAsync(string fileName)
    {
        if (!CanEncryptProjectSourceFile())
        {
            throw new InvalidOperationException();
        }

        // get password
        var viewModel = new EncryptFileDialogViewModel();

        var result = _dialogService.ShowCustomDialog(viewModel,
            new CustomWindowOption
            {
                WindowWidth = 200, WindowHeight = 280, Title = FileEncryption.EncryptConfigurationFile
            });

        // Only a confirmed dialog saves; false or null returns false and writes nothing.
        if (result.HasValue && result.Value)
        {
            await SaveAsAsync(new FileProjectConfigurationSource(fileName, true) { EncryptionPassword = viewModel.Password });
            return true;
        }

        return false;
    }

    public bool CanEncryptProjectSourceFile() => Project != null;

    public async Task DecryptFileProjectSourceFileAsync()
    {
        // Rewrites the file under its current name without encryption.
        await SaveAsAsync(new FileProjectConfigurationSource(Project!.ConfigurationSource!.Name!, false));
    }

    public bool CanDecryptProjectSourceFile() => IsProjectSourceEncrypted();

    public bool IsProjectSourceEncrypted()
    {
        return Project?.ConfigurationSource is IEncryptableProjectConfigurationSource { IsEncrypted: true };
    }

    /// <summary>
    /// Undo tracking stops and history is cleared before the project closes, and the closed event
    /// is published while _project is still set; it is nulled only at the end.
    /// </summary>
    private void Close()
    {
        UndoRedoManager.Instance.IsTracking = false;
        UndoRedoManager.Instance.Clear();

        _project!.Close();

        Status = ProjectStatus.Closed;

        ConfigurationClosedGlobalEvent.Instance.Publish();

        _project = null;
    }

    /// <summary>
    /// Stores the entered password on the source itself, so the later load can read it; returns
    /// false unless the dialog is confirmed.
    /// </summary>
    private bool AskForPassword(FileProjectConfigurationSource source)
    {
        // get password
        var viewModel = new DecryptFileDialogViewModel();

        var result = _dialogService.ShowCustomDialog(viewModel,
            new CustomWindowOption
            {
                WindowWidth = 200, WindowHeight = 134, Title = FileEncryption.OpenConfigurationFile
            });

        if (result.HasValue && result.Value)
        {
            source.EncryptionPassword = viewModel.Password;
            return true;
        }

        return false;
    }
}
