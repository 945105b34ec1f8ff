/*
 * Tree leaf that shows one processed waveform by its name, with no image and an icon key shared by
 * every leaf of the same T. IsSameNode treats two leaves as the same waveform when the index, the
 * processing block Id and the block revision all match.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.SelectionTreeList
{
  public class ProcessedWaveformsSelectionTreeListLeafNode<T> : SelectionTreeListLeafNode where T : IDmsXtranProcessedWaveform
  {
    #region Constructors

    public ProcessedWaveformsSelectionTreeListLeafNode(SelectionTreeListItemWrapper<T> wrapper, ConfigurationSelectionTreeListParentNode parentNode) : base (parentNode)
    {
      // A wrapper is required because Text, ItemWrapper and IsSameNode all read it.
      if (wrapper == null)
      {
        throw new ArgumentNullException("wrapper");
      }

      m_wrapper = wrapper;
    }

    #endregion

    #region SelectionTreeListLeafNode

    public override string Text => m_wrapper.Item.Name;

    public override Image Icon => null;

    public override SelectionTreeListItemWrapper ItemWrapper => m_wrapper;

    public override object IconKey => m_iconKey;

    public override bool IsSameNode(ISelectionTreeListNode node)
    {
      // Leaves of another type never match, including leaves built for a different T.
      if (!(node is ProcessedWaveformsSelectionTreeListLeafNode<T>))
      {
        return false;
      }

      var lhs = (IDmsXtranProcessedWaveform)m_wrapper.Item;
      var rhs = (IDmsXtranProcessedWaveform)((ProcessedWaveformsSelectionTreeListLeafNode<T>)node).m_wrapper.Item;
      // A waveform with the same index in another revision of the same block counts as a different
      // node.
      return lhs.Index == rhs.Index && lhs.ProcessingBlock.Id.Equals(rhs.ProcessingBlock.Id) && lhs.ProcessingBlock.Revision == rhs.ProcessingBlock.Revision;
    }

    #endregion

    #region Fields

    private static readonly object m_iconKey = new object();
    private readonly SelectionTreeListItemWrapper<T> m_wrapper;

    #endregion
  }
}
