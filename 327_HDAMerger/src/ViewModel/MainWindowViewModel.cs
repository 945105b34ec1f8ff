/*
 * Backs the main window: the user picks a folder of .vshda files, chooses the output kind with
 * ConvertInHda, names the archive and starts the merge. The merge runs on a BackgroundWorker, and
 * the merger's message and progress events update Information and DataPercentage as it goes. The
 * completion handler appends a final line chosen from both the worker's error and Merge's result.
 */
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;
using HDAMerger.Mergers;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Initialization;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace HDAMerger.ViewModel;

public class MainWindowViewModel : LantariaViewModel
{
    public MainWindowViewModel()
    {
        // These calls run before the commands are created, so setup is complete before any merge
        // can start.
        AssemblyInitialization.Enable();
        PersistanceDefinitionAttribute.LoadAssemblies();

        _converterWorker.DoWork += ConverterWorkerOnDoWork;
        _converterWorker.RunWorkerCompleted += ConverterWorkerOnRunWorkerCompleted;
        BrowseHdaCommand                    =  new DelegateCommand(OnBrowseHda);
        ConvertToDestinationArchiveCommand  =  new DelegateCommand(OnConvertHda, OnCanConvertHda);
    }

    public string HdaFolderPath
    {
        get => _hdaFolderPath;
        set
        {
            _hdaFolderPath = value;
            // Re-queries OnCanConvertHda, so the convert command is enabled only while the path
            // names an existing folder.
            ConvertToDestinationArchiveCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(nameof(HdaFolderPath));
        }
    }

    public bool ConvertInHda { get; set; }

    public string Information
    {
        get => _information;
        set
        {
            _information = value;
            RaisePropertyChanged(nameof(Information));
        }
    }

    public string DestinationArchiveName { get; set; }
    public double DataPercentage
    {
        get => _dataPercentage;
        set
        {
            _dataPercentage = value;
            RaisePropertyChanged(nameof(DataPercentage));
            // DataPercentageString is computed, so its change must be raised alongside
            // DataPercentage; for example, 33.3333 displays as "33.33%" and 50 as "50%".
            RaisePropertyChanged(nameof(DataPercentageString));
        }
    }

    public string DataPercentageString => $"{DataPercentage:0.##}%";

    #region Command

    public DelegateCommand BrowseHdaCommand { get; set; }
    public DelegateCommand ConvertToDestinationArchiveCommand { get; set; }

    #endregion

    private string                  _hdaFolderPath = string.Empty;
    private string                  _information   = string.Empty;
    private double                  _dataPercentage;
    private bool                    _convertSuccess;
    private readonly BackgroundWorker _converterWorker = new BackgroundWorker();

    private void OnBrowseHda()
    {
        FolderBrowserDialog openFileDialog = new FolderBrowserDialog();
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            HdaFolderPath = openFileDialog.SelectedPath;
        }
    }

    private bool OnCanConvertHda() => !string.IsNullOrEmpty(HdaFolderPath) && Directory.Exists(HdaFolderPath);

    private void OnConvertHda()
    {
        // RunWorkerAsync throws InvalidOperationException while a run is in progress, so a second
        // click is ignored instead.
        if (_converterWorker.IsBusy)
            return;
        Information = "Conversion Started!";
        _converterWorker.RunWorkerAsync();
    }

    /// <summary>
    /// An exception thrown by Merge arrives here as e.Error and produces the failure line, as does
    /// a false result from Merge.
    /// </summary>
    private void ConverterWorkerOnRunWorkerCompleted(object                         sender,
                                                     RunWorkerCompletedEventArgs e) =>
        Information = e.Error == null && _convertSuccess
                          ? $"{Information}\nConversion Done!"
                          : $"{Information}\nConversion Fail!";

    private void ConverterWorkerOnDoWork(object             sender,
                                         DoWorkEventArgs e)
    {
        Merger merger;
        if (ConvertInHda)
            merger = new HdaMerger();
        else
            merger = new HdfMerger();
        merger.NewLineEvent           += InformationManagerOnNewLineEvent;
        merger.NewDataPercentageEvent += ConverterOnNewDataPercentageEvent;
        // Runs on the worker thread, so the handlers above set Information and DataPercentage from
        // that thread; the completion handler reads _convertSuccess afterwards.
        _convertSuccess               =  merger.Merge(HdaFolderPath, DestinationArchiveName);
        DataPercentage                =  0;
        merger.NewLineEvent           -= InformationManagerOnNewLineEvent;
        merger.NewDataPercentageEvent -= ConverterOnNewDataPercentageEvent;
    }

    /// <summary>
    /// Appends rather than replaces, so messages build up under the "Conversion Started!" line set
    /// in OnConvertHda.
    /// </summary>
    private void InformationManagerOnNewLineEvent(string line) => Information = Information + "\n" + line;

    private void ConverterOnNewDataPercentageEvent(double percent) => DataPercentage = percent;
}
