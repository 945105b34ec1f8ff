/*
 * Edits a spectral-bands processing object: its name, its disabled state and a list of frequency
 * bands, with a second tab that checks each band against each input spectrum. The band grid is
 * bound to a BindingList of BandInfo wrappers that write edits straight into the underlying CmBand
 * objects, so the wrapper list and the object's FrequencyBands must be changed together on every
 * add or remove. BindParameters fills the wrappers and builds the check grid, and UnbindParameters
 * empties them. The check grid is rebuilt from scratch each time its tab is opened. Failed checks
 * leave error lists in a two-key dictionary that the tooltip handler reads when the pointer rests
 * on a cell.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Text;
    using ch.AlraBex.Lantaria.AccessRights;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
    using ch.AlraBex.Lantaria.Client.Configurator.Controls;
    using ch.AlraBex.Lantaria.Client.Configurator.Cm.Properties;
    using ch.AlraBex.Lantaria.Client.Configurator.Standard;
    using ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
    using ch.AlraBex.Lantaria.Configuration.Cm;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraTab;
    using CommonResources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;
    using ParameterResources = ch.AlraBex.Lantaria.Client.Configurator.Cm.Properties.Resources;

    [ToolboxItem(false)]
    public partial class CmSpectralBandsProcessingPane : ParameterBasePane
    {
        private const string COL_SPECTRUM_NAME = "Spectrum Name";
        private const string COL_SPECTRUM_VALUE = "Spectra Value";

        private static readonly Logger _logger = LoggerProvider.GetLogger("CmSpectralBandsProcessingPane");

        /// <summary>
        /// Keyed by band Id and then spectrum entity Id; holds entries only for pairs that failed
        /// validation, and is refilled on every rebuild of the check grid.
        /// </summary>
        private readonly Dictionary<Guid, Guid, List<string>> _constraintsErrorDictionary =
            new Dictionary<Guid, Guid, List<string>>();

        private readonly BindingList<BandInfo> _bandInfo = new BindingList<BandInfo>();

        public CmSpectralBandsProcessingPane()
        {
            InitializeComponent();
            // Grid columns Id, BandStart and BandStop match BandInfo property names, so adding to
            // or removing from this list updates the grid rows directly.
            m_gridBands.DataSource = _bandInfo;

            m_pvBandStart.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Frequency;
            m_pvBandStop.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Frequency;
        }

        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_txtName, "Name");
            // The state box is registered with the Admin and Installer roles, unlike the name box.
            ControlsManager.RegisterControl(m_edbState, "IsDisabled",
                LantariaAccessRightsDefinitions.LantariaRole.Admin, LantariaAccessRightsDefinitions.LantariaRole.Installer);
            ControlsManager.RegisterControl(m_gridBands);
            ControlsManager.RegisterControl(m_btnAddBand);
            ControlsManager.RegisterControl(m_btnRemoveBand);
        }

        protected override void BindParameters()
        {
            // The base binding runs first, and the object is then fetched for the band rows and
            // the check grid.
            base.BindParameters();
            CmSpectralBandsProcessing object_ =
                GetObject<CmSpectralBandsProcessing>();

            foreach (CmBand band in object_.FrequencyBands)
            {
                _bandInfo.Add(new BandInfo(band));
            }

            PopulateBandConstraintsGrid(object_);
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();
            // Emptying the wrappers here keeps a later BindParameters from appending a second copy
            // of every band.
            _bandInfo.Clear();
        }

        private void OnBtnAddBandClick(object sender, EventArgs e)
        {
            CmSpectralBandsProcessing object_ = GetObject<CmSpectralBandsProcessing>();
            // The new band's number is one past the highest existing number, so it never repeats
            // an existing UserId after removals or manual edits.
            var newBand = new CmBand { UserId = object_.FrequencyBands.Select(b => b.UserId).DefaultIfEmpty(0).Max() + 1 };
            // Both lists get the same CmBand instance: the grid shows the wrapper, while the
            // object's list is what gets saved.
            _bandInfo.Add(new BandInfo(newBand));
            object_.FrequencyBands.Add(newBand);
            Helper.HasChanges = true;
        }

        private void OnBtnRemoveBandClick(object sender, EventArgs e)
        {
            Helper.Execute(this, () =>
            {
                // Grid row handles are mapped to list indices and sorted highest first, so each
                // RemoveAt leaves the remaining lower indices in place; with rows 1 and 3
                // selected, 3 is removed before 1.
                var rowIndexes = m_gridBandsView.GetSelectedRows().Select(x => m_gridBandsView.GetDataSourceRowIndex(x))
                    .ToList().OrderByDescending(i => i);

                foreach (int rowIndex in rowIndexes)
                {
                    // Indices outside the current list are skipped instead of throwing.
                    if (rowIndex >= 0 && rowIndex < _bandInfo.Count)
                    {
                        CmSpectralBandsProcessing cmSpectralBandsProcessing = GetObject<CmSpectralBandsProcessing>();
                        if (cmSpectralBandsProcessing != null)
                        {
                            // The reference is removed before the band leaves FrequencyBands, and
                            // the wrapper is removed afterwards even when the object lookup
                            // returns null, keeping the grid in step with the selection.
                            cmSpectralBandsProcessing.RemoveReference(_bandInfo[rowIndex].Object,
                                new List<ConfigurationNode>());
                            cmSpectralBandsProcessing.FrequencyBands.Remove(_bandInfo[rowIndex].Object);
                            Helper.HasChanges = true;
                        }

                        _bandInfo.RemoveAt(rowIndex);
                    }
                }
            }, _logger);
        }

        /// <summary>
        /// Builds one row per input spectrum, ordered by UserId, and one int column per band, also
        /// ordered by UserId, after two fixed columns; for example, two bands and three spectra
        /// give three rows and four columns. A band column is named by the band Guid and captioned
        /// with its UserId. Without a processing block the table has its columns but no rows.
        /// </summary>
        private DataTable CreateBandConstraintsTable(CmSpectralBandsProcessing processing)
        {
            var dataTable = new DataTable();
            dataTable.Columns.Add(COL_SPECTRUM_NAME, typeof(string));
            dataTable.Columns.Add(COL_SPECTRUM_VALUE, typeof(BandConstraintGridInputSpectraCellInfo));

            foreach (CmBand band in processing.FrequencyBands.OrderBy(x => x.UserId))
            {
                var col = new DataColumn(band.Id.ToString(), typeof(int))
                    { Caption = band.UserId.ToString(LantariaCultureInfo.CurrentCulture) };
                dataTable.Columns.Add(col);
            }

            CmProcessingBlock processingBlock = processing.ProcessingBlock;
            if (processingBlock is not null)
            {
                foreach (CmSpectrumDataEntityEntry inputSpectrum in processingBlock.InputSpectra.OrderBy(x =>
                             x.UserId))
                {
                    DataRow row = dataTable.NewRow();
                    foreach (DataColumn col in dataTable.Columns)
                    {
                        switch (col.ColumnName)
                        {
                            case COL_SPECTRUM_NAME:
                                row[col.Ordinal] = ParameterResources.Word_InputSpectra;
                                // Continue moves on to the next column, so the validation below
                                // runs only for band columns.
                                continue;
                            case COL_SPECTRUM_VALUE:
                                // The grid shows this cell through ToString, which gives the
                                // UserId, while Id keeps the spectrum entity Guid for the tooltip
                                // lookup.
                                row[col.Ordinal] = new BandConstraintGridInputSpectraCellInfo
                                {
                                    Id = inputSpectrum.SpectrumDataEntity.Id, UserId = inputSpectrum.UserId
                                };
                                continue;
                        }

                        // The match always exists, because every band column was named from a band
                        // in this same list.
                        var mBand = processing.FrequencyBands.First(x => x.Id.Equals(Guid.Parse(col.ColumnName)));
                        var bandIsAggregated = processing.IsBandAggregated(mBand);
                        var valid = FrequencyDomainExtractionValidator.ValidateForBand(mBand,
                            bandIsAggregated,
                            inputSpectrum.SpectrumDataEntity, out List<string> compatibilityCheckErrors);
                        if (!valid)
                        {
                            // Only failing pairs are stored, so a cell has a tooltip entry exactly
                            // when it holds 0.
                            _constraintsErrorDictionary.Add(mBand.Id,
                                inputSpectrum.SpectrumDataEntity.Id,
                                compatibilityCheckErrors);
                        }

                        // 1 and 0 are the values of the image combo items built in
                        // PopulateBandConstraintsGrid, where 1 shows the tick and 0 the cross.
                        row[col.Ordinal] = valid ? 1 : 0;
                    }

                    dataTable.Rows.Add(row);
                }
            }

            return dataTable;
        }

        /// <summary>
        /// Every column made here is read-only, cannot be focused, moved, resized or hidden, and is
        /// centred. The caption is shown only when it is not empty. Name and FieldName are both
        /// set, and the tooltip handler parses the band Guid back from Name.
        /// </summary>
        private static BandedGridColumn CreateBaseColumnForBandConstrantsGrid(string name, string fieldName,
            string caption)
        {
            var gridColumn = new BandedGridColumn
            {
                OptionsColumn =
                {
                    AllowSize = false,
                    AllowSort = DefaultBoolean.True,
                    AllowMove = false,
                    AllowFocus = false,
                    AllowGroup = DefaultBoolean.True,
                    AllowMerge = DefaultBoolean.True,
                    AllowEdit = false,
                    AllowIncrementalSearch = false,
                    AllowShowHide = false,
                },
                AppearanceHeader =
                {
                    TextOptions =
                    {
                        HAlignment = DevExpress.Utils.HorzAlignment.Center
                    }
                }
            };

            gridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn.ToolTip = null;
            gridColumn.AutoFillDown = true;
            gridColumn.Visible = true;
            gridColumn.OptionsColumn.FixedWidth = true;
            gridColumn.OptionsColumn.ShowCaption = !string.IsNullOrEmpty(caption);
            gridColumn.Caption = caption;
            gridColumn.Name = name;
            gridColumn.FieldName = fieldName;
            return gridColumn;
        }

        private void PopulateBandConstraintsGrid(CmSpectralBandsProcessing processing)
        {
            // Clearing first drops errors and columns from the previous build, so bands removed or
            // edited since then leave nothing behind.
            _constraintsErrorDictionary.Clear();
            this.m_gridConstranstsInputSpectraBand.Columns.Clear();
            this.m_gridConstranstsFrequencyBandBand.Columns.Clear();

            DataTable dataTable = CreateBandConstraintsTable(processing);

            DevExpress.Utils.ImageCollection images = new DevExpress.Utils.ImageCollection();

            images.AddImage(ParameterResources.Cross);
            images.AddImage(ParameterResources.Tick);

            var repositoryItemImageComboBox = new RepositoryItemImageComboBox { SmallImages = images };
            // Item value 0 uses image 0, the cross, and item value 1 uses image 1, the tick,
            // matching the 0 and 1 written into band cells.
            repositoryItemImageComboBox.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(0, 0));
            repositoryItemImageComboBox.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(1, 1));
            repositoryItemImageComboBox.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;

            BandedGridColumn colSpectrumName =
                CreateBaseColumnForBandConstrantsGrid(COL_SPECTRUM_NAME, COL_SPECTRUM_NAME, string.Empty);
            // The name column overrides the merge default that the base column sets to true.
            colSpectrumName.OptionsColumn.AllowMerge = DefaultBoolean.False;
            BandedGridColumn colSpectrumValues = CreateBaseColumnForBandConstrantsGrid(COL_SPECTRUM_VALUE,
                COL_SPECTRUM_VALUE, string.Empty);
            
            this.m_gridConstranstsInputSpectraBand.Columns.Add(colSpectrumName);
            this.m_gridConstranstsInputSpectraBand.Columns.Add(colSpectrumValues);

            foreach (DataColumn column in dataTable.Columns)
            {
                // The two fixed columns were already added to the input spectra band above, so
                // only band columns go under the frequency bands header.
                if (column.ColumnName != COL_SPECTRUM_NAME && column.ColumnName != COL_SPECTRUM_VALUE)
                {
                    BandedGridColumn col = CreateBaseColumnForBandConstrantsGrid(column.ColumnName,
                        column.ColumnName, column.Caption);
                    col.ColumnEdit = repositoryItemImageComboBox;
                    this.m_gridConstranstsFrequencyBandBand.Columns.Add(col);
                    
                    // Make the header center aligned
                    this.m_gridConstranstsFrequencyBandBand.AppearanceHeader.TextOptions.HAlignment =
                        DevExpress.Utils.HorzAlignment.Center;
                    
                    col.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                    col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                }
            }

            // The data source is set last, once every grid column exists with a field name
            // matching a table column.
            this.m_gridBandConstraintsCheck.DataSource = dataTable;
        }

        private void OnTabControlMainSelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Opening the tab rebuilds the table from the current object, so band edits made on
            // the first tab show up in the check.
            if (e.Page == this.m_tabPageConstraintsCheck)
            {
                // Re-run the detection logic when the constraints tab is selected.
                // To pick up all _band changes.
                var processing = GetObject<CmSpectralBandsProcessing>();
                PopulateBandConstraintsGrid(processing);
            }
        }

        private void OnConstraintsToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // The controller is also attached to the tab control, and those requests are ignored
            // here.
            if (e.SelectedControl != this.m_gridBandConstraintsCheck)
            {
                return;
            }

            GridView gridView = this.m_gridBandConstraintsCheck.GetViewAt(e.ControlMousePosition) as GridView;
            GridHitInfo hitInfo = gridView?.CalcHitInfo(e.ControlMousePosition);
            // Only data cells in band columns can have a tooltip; the two fixed columns and
            // headers return with no tooltip.
            if (hitInfo is null || hitInfo.HitTest != GridHitTest.RowCell || hitInfo.Column.Name == COL_SPECTRUM_NAME || hitInfo.Column.Name == COL_SPECTRUM_VALUE)
            {
                return;
            }

            int rowIndex = hitInfo.RowHandle;
            // The row's value cell holds the spectrum info object, whose Id is the second
            // dictionary key.
            var count = (BandConstraintGridInputSpectraCellInfo)((DataRowView)this.m_gridBandConstraintsCheck.MainView.GetRow(rowIndex))[COL_SPECTRUM_VALUE];
            Guid bandId = Guid.Parse(hitInfo.Column.Name);

            if (this._constraintsErrorDictionary.ContainsKey(bandId, count.Id))
            {
                string messages = StringCollectionToString(this._constraintsErrorDictionary[bandId, count.Id]);
                // The key string combines band and spectrum Ids, so each cell counts as a separate
                // tooltip object.
                e.Info = new ToolTipControlInfo($"{bandId}->{count.Id}", messages);
            }
        }

        /// <summary>
        /// Adds a line break after each message, the last one included; an empty collection gives
        /// an empty string.
        /// </summary>
        private static string StringCollectionToString(IEnumerable<string> collection)
        {
            var sb = new StringBuilder();
            foreach (string s in collection)
            {
                sb.AppendLine(s);
            }

            return sb.ToString();
        }

        private class BandConstraintGridInputSpectraCellInfo
        {
            public Guid Id { get; set; }

            /// <summary>
            /// The getter is private, so UserId is read only through ToString.
            /// </summary>
            public int UserId { private get; set; }

            public override string ToString()
            {
                return UserId.ToString(LantariaCultureInfo.CurrentCulture);
            }
        }
        

        /// <summary>
        /// Grid rows edit through this wrapper: each setter writes to the wrapped band and sets
        /// Helper.HasChanges.
        /// </summary>
        private class BandInfo
        {
            private readonly CmBand _band;

            public int Id
            {
                get => _band.UserId;
                set
                {
                    _band.UserId = value;
                    Helper.HasChanges = true;
                }
            }

            public PhysicalValue BandStart
            {
                get => _band.BandStart;
                set
                {
                    _band.BandStart = value;
                    Helper.HasChanges = true;
                }
            }

            public PhysicalValue BandStop
            {
                get => _band.BandStop;
                set
                {
                    _band.BandStop = value;
                    Helper.HasChanges = true;
                }
            }

            public CmBand Object => _band;

            public BandInfo(CmBand band)
            {
                // A null band is rejected so every property can read it without a check.
                _band = band ?? throw new ArgumentNullException(nameof(band));
            }
        }
    }
}
