/*
 * Drives a three-slot sketch of a sensor chain: transducer, conditioner and galvanic separator,
 * each with an empty flag, a name and an image URI. Assigning SensorChain moves the change
 * subscriptions from the old chain to the new one and recomputes every slot through
 * UpdateSketches. UpdateSketches also runs again whenever a watched component configuration
 * reports a change. Each of the three commands looks up the matching component of a composed chain
 * and asks it for an English data sheet path. It then either opens that file from the user's
 * documents folder with the shell's default program or shows an error dialog.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ComponentConfiguration = ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComponentConfiguration;
using ch.AlraBex.Lantaria.Common.Sensors;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;
using CommonResources = ch.AlraBex.Lantaria.Localization.Clients.Common.Common;

namespace Lantaria.Configurators.Common.Views.Sensors;

public class ChainSketchDisplayViewModel : LantariaViewModel
{
#region Fields

/// <summary>
/// Shared by all instances and used only by OpenDataSheet, to log the documents folder and any
/// failure to open a file.
/// </summary>
private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ChainSketchDisplayViewModel));

/// <summary>
/// Resolved in the constructor and used only for the error dialogs of the data sheet commands.
/// </summary>
private readonly IDialogService _dialogService;
/// <summary>
/// Placeholder image for every slot that UpdateSketches clears, so a cleared slot shows this image
/// instead of a null URI.
/// </summary>
private readonly Uri _emptyImage = new Uri("Images/Chains/EmptyImage.png", UriKind.Relative);

#endregion

#region Constructors

/// <summary>
/// Fills the slots once for whatever SensorChain holds before any assignment, then resolves the
/// dialog service and wires the commands. UpdateSketches can run before _dialogService is set
/// because it never uses the dialog service.
/// </summary>
public ChainSketchDisplayViewModel()
{
	UpdateSketches();

	_dialogService = PrismServiceProvider.Instance.GetService<IDialogService>();

	OpenTransducerDataSheetCommand = new DelegateCommand(OnOpenTransducerDataSheet);
	OpenConditionerDataSheetCommand = new DelegateCommand(OnOpenConditionerDataSheet);
	OpenGalvanicSeparatorDataSheetCommand = new DelegateCommand(OnOpenGalvanicSeparatorDataSheet);
}

#endregion

#region Properties

/// <summary>
/// The setter must detach from the previous chain before storing the new one, because after
/// SetValue the getter returns the new chain and the old configurations can no longer be reached.
/// Weak handlers keep the configurations from holding this view model alive.
/// </summary>
public ISensorChain SensorChain
{
	get => GetValue<ISensorChain>(nameof(SensorChain));
	set
	{
		// Reads the old value before it is replaced; only a composed chain can have had handlers
		// attached.
		if (GetValue<ISensorChain>(nameof(SensorChain)) is ComposedSensorChain chain)
		{
			WeakEventManager<ComponentConfiguration.TransducerConfiguration, EventArgs>.RemoveHandler(
				source: chain.TransducerConfiguration,
				eventName: nameof(ComposedSensorChain.TransducerConfiguration.AllSensorComponentsChanged),
				handler: OnSensorComponentChanged);

			WeakEventManager<ComponentConfiguration.ConditionerConfiguration, EventArgs>.RemoveHandler(
				source: chain.ConditionerConfiguration,
				eventName: nameof(ComposedSensorChain.ConditionerConfiguration.AllSensorComponentsChanged),
				handler: OnSensorComponentChanged);

			WeakEventManager<ComponentConfiguration.GalvanicSeparatorConfiguration, EventArgs>.RemoveHandler(
				source: chain.GalvanicSeparatorConfiguration,
				eventName: nameof(ComposedSensorChain.GalvanicSeparatorConfiguration.AllSensorComponentsChanged),
				handler: OnSensorComponentChanged);
		}

		// Stores the chain and redraws before subscribing, so the slots match the new chain even
		// if it never raises a change event.
		SetValue(value, nameof(SensorChain));
		UpdateSketches();

		// Only composed chains have per-part configurations to watch; other chains redraw only
		// when this property is set again. A null configuration has nothing to watch, and the
		// weak event manager would take a null source for a static event.
		if (value is ComposedSensorChain composedChain)
		{
			if (composedChain.TransducerConfiguration != null)
			{
				WeakEventManager<ComponentConfiguration.TransducerConfiguration, EventArgs>.AddHandler(
					source: composedChain.TransducerConfiguration,
					eventName: nameof(ComposedSensorChain.TransducerConfiguration.AllSensorComponentsChanged),
					handler: OnSensorComponentChanged);
			}

			if (composedChain.ConditionerConfiguration != null)
			{
				WeakEventManager<ComponentConfiguration.ConditionerConfiguration, EventArgs>.AddHandler(
					source: composedChain.ConditionerConfiguration,
					eventName: nameof(ComposedSensorChain.ConditionerConfiguration.AllSensorComponentsChanged),
					handler: OnSensorComponentChanged);
			}

			if (composedChain.GalvanicSeparatorConfiguration != null)
			{
				WeakEventManager<ComponentConfiguration.GalvanicSeparatorConfiguration, EventArgs>.AddHandler(
					source: composedChain.GalvanicSeparatorConfiguration,
					eventName: nameof(ComposedSensorChain.GalvanicSeparatorConfiguration.AllSensorComponentsChanged),
					handler: OnSensorComponentChanged);
			}
		}
	}
}

/// <summary>
/// Null when SensorChain is not composed; the data sheet commands rely on this to do nothing for
/// other chains.
/// </summary>
public ComposedSensorChain ComposedSensorChain => SensorChain as ComposedSensorChain;

/// <summary>
/// Every run of UpdateSketches writes all four empty flags, so a value set from outside lasts only
/// until the next chain assignment or component change. ChainEmpty ends up true only when
/// SensorChain is null.
/// </summary>
public bool ChainEmpty
{
	get => GetValue<bool>(nameof(ChainEmpty));
	set => SetValue(value, nameof(ChainEmpty));
}

public bool TransducerEmpty
{
	get => GetValue<bool>(nameof(TransducerEmpty));
	set => SetValue(value, nameof(TransducerEmpty));
}

public bool ConditionerEmpty
{
	get => GetValue<bool>(nameof(ConditionerEmpty));
	set => SetValue(value, nameof(ConditionerEmpty));
}

public bool GalvanicSeparatorEmpty
{
	get => GetValue<bool>(nameof(GalvanicSeparatorEmpty));
	set => SetValue(value, nameof(GalvanicSeparatorEmpty));
}

/// <summary>
/// Names and images have private setters and are written only by UpdateSketches, which uses an
/// empty string and _emptyImage for a slot without a component.
/// </summary>
public string TransducerName
{
	get => GetValue<string>(nameof(TransducerName));
	private set => SetValue(value, nameof(TransducerName));
}

public string ConditionerName
{
	get => GetValue<string>(nameof(ConditionerName));
	private set => SetValue(value, nameof(ConditionerName));
}

public string GalvanicSeparatorName
{
	get => GetValue<string>(nameof(GalvanicSeparatorName));
	private set => SetValue(value, nameof(GalvanicSeparatorName));
}

public Uri TransducerImage
{
	get => GetValue<Uri>(nameof(TransducerImage));
	private set => SetValue(value, nameof(TransducerImage));
}

public Uri ConditionerImage
{
	get => GetValue<Uri>(nameof(ConditionerImage));
	private set => SetValue(value, nameof(ConditionerImage));
}

public Uri GalvanicSeparatorImage
{
	get => GetValue<Uri>(nameof(GalvanicSeparatorImage));
	private set => SetValue(value, nameof(GalvanicSeparatorImage));
}

/// <summary>
/// Not read or written anywhere else in this class.
/// </summary>
public bool ShowHeader
{
	get => GetValue<bool>(nameof(ShowHeader));
	set => SetValue(value, nameof(ShowHeader));
}

#endregion

#region Commands

/// <summary>
/// Created once in the constructor without a CanExecute predicate, so a missing component is
/// handled inside each handler rather than by disabling the command.
/// </summary>
public ICommand OpenTransducerDataSheetCommand { get; }
public ICommand OpenConditionerDataSheetCommand { get; }
public ICommand OpenGalvanicSeparatorDataSheetCommand { get; }

#endregion

#region Methods

/// <summary>
/// Recomputes all ten display properties from SensorChain, checking four cases in order: null,
/// generic, composed, then any other chain. The generic check comes before the type test, so a
/// generic chain that is also a ComposedSensorChain still takes the single-sketch branch.
/// </summary>
private void UpdateSketches()
{
	// No chain: every slot is cleared, and this is the only case that sets ChainEmpty to true.
	if (SensorChain == null)
	{
		TransducerEmpty = true;
		TransducerName = string.Empty;
		TransducerImage = _emptyImage;
		ConditionerEmpty = true;
		ConditionerName = string.Empty;
		ConditionerImage = _emptyImage;
		GalvanicSeparatorEmpty = true;
		GalvanicSeparatorName = string.Empty;
		GalvanicSeparatorImage = _emptyImage;
		ChainEmpty = true;
		return;
	}

	// A generic chain is drawn as one sketch taken from its sensor family, placed in the
	// transducer slot without a name; the other two slots are cleared.
	if (SensorChain.IsGeneric)
	{
		TransducerName = string.Empty;
		TransducerImage = SensorChain.SensorFamily.SketchImageUri;
		TransducerEmpty = false;
		ConditionerEmpty = true;
		ConditionerName = string.Empty;
		ConditionerImage = _emptyImage;
		GalvanicSeparatorEmpty = true;
		GalvanicSeparatorName = string.Empty;
		GalvanicSeparatorImage = _emptyImage;
		ChainEmpty = false;
		return;
	}

	// Each slot is filled only when both its configuration and the component inside it exist. For
	// example, a chain with a transducer but a null ConditionerConfiguration shows the transducer
	// and an empty conditioner slot, and ChainEmpty stays false even when all three slots are
	// empty.
	if (SensorChain is ComposedSensorChain composedSensorChain)
	{
		if (composedSensorChain.TransducerConfiguration?.Transducer != null)
		{
			TransducerEmpty = false;
			TransducerName = composedSensorChain.TransducerConfiguration.Transducer.Name;
			TransducerImage = composedSensorChain.TransducerConfiguration.Transducer.SketchImageUri;
		}
		else
		{
			TransducerEmpty = true;
			TransducerName = string.Empty;
			TransducerImage = _emptyImage;
		}

		if (composedSensorChain.ConditionerConfiguration?.Conditioner != null)
		{
			ConditionerEmpty = false;
			ConditionerName = composedSensorChain.ConditionerConfiguration?.Conditioner?.Name;
			ConditionerImage = composedSensorChain.ConditionerConfiguration.Conditioner.SketchImageUri;
		}
		else
		{
			ConditionerEmpty = true;
			ConditionerName = string.Empty;
			ConditionerImage = _emptyImage;
		}

		if (composedSensorChain.GalvanicSeparatorConfiguration?.GalvanicSeparator != null)
		{
			GalvanicSeparatorEmpty = false;
			GalvanicSeparatorName = composedSensorChain.GalvanicSeparatorConfiguration.GalvanicSeparator.Name;
			GalvanicSeparatorImage = composedSensorChain.GalvanicSeparatorConfiguration.GalvanicSeparator.SketchImageUri;
		}
		else
		{
			GalvanicSeparatorEmpty = true;
			GalvanicSeparatorName = string.Empty;
			GalvanicSeparatorImage = _emptyImage;
		}

		ChainEmpty = false;
	}
	else
	{
		// A chain that is neither generic nor composed has no per-part sketch, so its own name
		// goes into the transducer slot beside the placeholder image.
		TransducerEmpty = false;
		TransducerName = SensorChain.Name;
		TransducerImage = _emptyImage;

		ConditionerEmpty = true;
		ConditionerName = string.Empty;
		ConditionerImage = _emptyImage;

		GalvanicSeparatorEmpty = true;
		GalvanicSeparatorName = string.Empty;
		GalvanicSeparatorImage = _emptyImage;

		ChainEmpty = false;
	}
}

/// <summary>
/// Raised by any of the three watched configurations; the sender is ignored because all slots are
/// rebuilt anyway.
/// </summary>
private void OnSensorComponentChanged(object sender, EventArgs args)
{
	UpdateSketches();
}

/// <summary>
/// Does nothing when the chain is not composed or has no transducer. Only the English data sheet is
/// looked up, and a missing one is reported by the component's name.
/// </summary>
private void OnOpenTransducerDataSheet()
{
	var transducer = ComposedSensorChain?.TransducerConfiguration?.Transducer;

	if (transducer != null)
	{
		if (transducer.TryGetDataSheetPath("en", out var path))
		{
			OpenDataSheet(path);
		}
		else
		{
			DisplayNoDataSheetErrorPopup(transducer.Name);
		}
	}
}

/// <summary>
/// Same flow as the transducer command, applied to the conditioner slot.
/// </summary>
private void OnOpenConditionerDataSheet()
{
	var conditioner = ComposedSensorChain?.ConditionerConfiguration?.Conditioner;

	if (conditioner != null)
	{
		if (conditioner.TryGetDataSheetPath("en", out var path))
		{
			OpenDataSheet(path);
		}
		else
		{
			DisplayNoDataSheetErrorPopup(conditioner.Name);
		}
	}
}

/// <summary>
/// Same flow as the transducer command, applied to the galvanic separator slot.
/// </summary>
private void OnOpenGalvanicSeparatorDataSheet()
{
	var separator = ComposedSensorChain?.GalvanicSeparatorConfiguration?.GalvanicSeparator;

	if (separator != null)
	{
		if (separator.TryGetDataSheetPath("en", out var path))
		{
			OpenDataSheet(path);
		}
		else
		{
			DisplayNoDataSheetErrorPopup(separator.Name);
		}
	}
}

/// <summary>
/// Formats the component name into the localized no-data-sheet text and shows it as an error
/// message box with a single OK button.
/// </summary>
private void DisplayNoDataSheetErrorPopup(string sensorName)
{
	var message = string.Format(SensorChains.NoDataSheet_Error, sensorName);

	_dialogService.ShowMessageBox(message, CommonResources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
}

/// <summary>
/// Resolves filePath against the user's LANTARIA documents folder and hands the file to the shell.
/// Every call ends in one of three outcomes: the file opens, a missing-file dialog appears, or an
/// exception is logged and an error dialog appears.
/// </summary>
private void OpenDataSheet(string filePath)
{
	// Initialized before the try so the catch block can log and report it even when the folder
	// lookup throws before it is assigned.
	var fileFullPath = string.Empty;

	try
	{
		var docsFolder = LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.DocumentsLANTARIAUser);

		_logger.Debug($"Documents folder: {docsFolder}");

		// Path.Combine returns filePath unchanged when it is already rooted, so an absolute data
		// sheet path bypasses the documents folder.
		fileFullPath = Path.Combine(docsFolder, filePath);

		if (File.Exists(fileFullPath))
		{
			// UseShellExecute set to true lets the shell choose the program associated with the
			// file type; with it false, starting a non-executable file throws.
			var uri = new Uri(fileFullPath, UriKind.RelativeOrAbsolute);
			// Opens the file using default program
			Process.Start(new ProcessStartInfo { FileName = uri.LocalPath, UseShellExecute = true });
		}
		else
		{
			// A missing file is reported through an error box rather than an exception, so this
			// case is not logged.
			_dialogService.ShowErrorBox(string.Format(CommonResources.MissingFile_Message, fileFullPath), "Configurator");
		}
	}
	catch (Exception ex)
	{
		// Any failure, including one from the folder lookup or the process start, is logged with
		// both the relative and the combined path.
		_logger.Error(ex, $"Cannot open file: FilePath: {filePath} FileFullPath: {fileFullPath}");
		var message = string.Format(CommonResources.CantOpenFile_Error, fileFullPath);
		_dialogService.ShowMessageBox(message, CommonResources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
	}
}

#endregion
}
