/*
 * Informational wizard page that tells the user the HDF source will be updated to the latest
 * version, showing one resource message centred in a three-by-three table layout. It accepts only
 * HDF source options. It decides whether to appear by opening the repository with metadata-only
 * access and asking whether an update is required. If that check throws, the error is logged and
 * the page is shown.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataRepository;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Winform.Common.WizardPages;

public class DataManagementHdfUpdateWizardControl : WizardContentPaneBase
{
    private readonly DataRepositorySourceOptions _dataRepositorySourceOptions;

    private System.ComponentModel.IContainer components;

    private TableLayoutPanel _tableLayoutPanelMain;

    private LabelControl _labelControlMessage;

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataManagementHdfUpdateWizardControl));

    #region Constructor, private memebers
    /// <summary>
    /// HDF source update information page. Update HDF DataRepository to latest version.
    /// </summary>
    /// <param name="sourceOptions">The source options for the update HDF file wizard control.</param>
    /// <exception cref="ArgumentException">DataRepository source type is not HDF.</exception>
    public DataManagementHdfUpdateWizardControl(DataRepositorySourceOptions sourceOptions)
      : base(Properties.Resource.HdfStatisticSourceUpdate_ShortDescription, Properties.Resource.HdfStatisticSourceUpdate_LongDescription)
    {
      // Rejects non-HDF sources before the options are stored or the layout is built.
      if (!sourceOptions.SourceType.Equals(ch.AlraBex.Lantaria.DataRepository.Hdf.HdfDataRepositoryIdentifier.DataRepositoryType))
      {
        throw new ArgumentException("DataRepository source type is not HDF.");
      }
      _dataRepositorySourceOptions = sourceOptions;
      InitializeComponent();
      // Assigned after InitializeComponent because the label does not exist before it.
      _labelControlMessage.Text = Properties.Resource.HdfStatisticSourceUpdate_Message;
    }

    /// <summary>
    /// Uses the same check as the update progress page, and each read opens and disposes a
    /// repository.
    /// </summary>
    public override bool Skip => IsHdfUpToDate();

    /// <summary>
    /// Determines if the update wizard control needs to be shown. The HDF already needs to exist.
    /// </summary>
    private bool IsHdfUpToDate()
    {
      IDataRepository dataRepository = null;
      try
      {
        DataRepositoryProvider.GetDataRepository(_dataRepositorySourceOptions.SourceDataRepositoryIdentifier, out dataRepository,
                                                 new DataRepositoryOptions {MetaDataOnlyAccess = true});
        // The page is shown only when IsUpdateRequired returns true; its two out values are
        // ignored.
        return !dataRepository.IsUpdateRequired(out _, out _);
      }
      catch (Exception exception)
      {
        _logger.Error(exception);
        // A failed check shows the page instead of hiding it.
        return false;
      }
      finally
      {
        // Runs in every outcome; the variable is null if the repository was never obtained.
        dataRepository?.Dispose();
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    private void InitializeComponent()
    {
      _tableLayoutPanelMain = new TableLayoutPanel();
      _labelControlMessage = new LabelControl();
      _tableLayoutPanelMain.SuspendLayout();
      SuspendLayout();
      // 
      // _tableLayoutPanelMain
      // 
      _tableLayoutPanelMain.AutoSize = true;
      _tableLayoutPanelMain.ColumnCount = 3;
      _tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      _tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
      _tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      _tableLayoutPanelMain.Controls.Add(_labelControlMessage, 1, 1);
      _tableLayoutPanelMain.Dock = DockStyle.Fill;
      _tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
      _tableLayoutPanelMain.Name = "_tableLayoutPanelMain";
      _tableLayoutPanelMain.RowCount = 3;
      _tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      _tableLayoutPanelMain.RowStyles.Add(new RowStyle());
      _tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      _tableLayoutPanelMain.Size = new System.Drawing.Size(2900, 1331);
      _tableLayoutPanelMain.TabIndex = 0;
      // 
      // _labelControlMessage
      // 
      _labelControlMessage.Dock = DockStyle.Fill;
      _labelControlMessage.Location = new System.Drawing.Point(1450, 656);
      _labelControlMessage.Name = "_labelControlMessage";
      _labelControlMessage.Size = new System.Drawing.Size(1, 19);
      _labelControlMessage.TabIndex = 0;
      // 
      // DataManagementHdfUpdateWizardControl
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(_tableLayoutPanelMain);
      Name = "DataManagementHdfUpdateWizardControl";
      Size = new System.Drawing.Size(2900, 1331);
      _tableLayoutPanelMain.ResumeLayout(false);
      _tableLayoutPanelMain.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }
}
