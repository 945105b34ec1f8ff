/*
 * Selection tree model for processed waveforms that offers exactly one view, which arranges the
 * wrapped waveforms by the hardware configuration hierarchy above their processing blocks.
 */
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.SelectionTreeList
{
  public class ProcessedWaveformsSelectionTreeListModel<T> : SelectionTreeListModel<T> where T : IDmsXtranProcessedWaveform
  {
    #region Constructors

    public ProcessedWaveformsSelectionTreeListModel(ISelectionTreeListUI userInterface) : base (userInterface)
    {
    }

    #endregion

    #region SelectionTreeListModel

    /// <summary>
    /// The array holds a single view built over all item wrappers.
    /// </summary>
    protected override SelectionTreeListView[] BuildViews(SelectionTreeListItemWrapper<T>[] itemWrappers)
    {
      return new SelectionTreeListView[] { new ProcessedWaveformsSelectionTreeListView<T>(itemWrappers) };
    }

    #endregion
  }
}
