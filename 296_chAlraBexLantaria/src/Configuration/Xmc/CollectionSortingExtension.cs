/*
 * Reduces configuration collections to their active entries and puts them in a fixed order,
 * returning a read-only list. Each overload except the extraction one copies the input, keeps only
 * entries whose IsActive is true, then sorts with a private comparer. Every comparer orders by the
 * user id from the Hardware view of the configuration. The extraction overload orders by SortIndex
 * instead and has no comparer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
  internal static class CollectionSortingExtension
  {
    public static ReadOnlyCollection<XmcTachoProcessingBlock> SortOnDeviceOrder(this IEnumerable<XmcTachoProcessingBlock> collection)
    {
      // The source is enumerated once into a private list, so sorting never reorders the caller's
      // collection. A null collection makes the List constructor throw ArgumentNullException.
      var returnedCollection =
        new List<XmcTachoProcessingBlock>(collection)
          .Where(e => e.IsActive)
          .ToList();

      // List.Sort is not stable, so blocks with equal hardware user ids may come out in any
      // relative order.
      returnedCollection.Sort(CompareTachoProcessingBlocks);

      // The wrapper is not a copy, but nothing else holds the list, so the returned view cannot
      // change afterwards.
      return returnedCollection.AsReadOnly();
    }

    public static ReadOnlyCollection<XmcDynamicProcessingBlock> SortOnDeviceOrder(this IEnumerable<XmcDynamicProcessingBlock> collection)
    {
      var returnedCollection =
        new List<XmcDynamicProcessingBlock>(collection)
          .Where(e => e.IsActive)
          .ToList();

      returnedCollection.Sort(CompareDynamicProcessingBlocks);

      return returnedCollection.AsReadOnly();
    }

    public static ReadOnlyCollection<XmcDualShaftAbsoluteProcessingBlock> SortOnDeviceOrder(this IEnumerable<XmcDualShaftAbsoluteProcessingBlock> collection)
    {
      var returnedCollection =
        new List<XmcDualShaftAbsoluteProcessingBlock>(collection)
          .Where(e => e.IsActive)
          .ToList();

      returnedCollection.Sort(CompareAbsoluteShaftProcessingBlocks);

      return returnedCollection.AsReadOnly();
    }

    /// <summary>
    /// The interface overload lets mixed multi-channel block types be ordered together, because the
    /// comparer calls GetUserId only through the interface.
    /// </summary>
    public static ReadOnlyCollection<IXmcMultiChannelProcessingBlock> SortOnDeviceOrder(this IEnumerable<IXmcMultiChannelProcessingBlock> collection)
    {
      var returnedCollection =
        new List<IXmcMultiChannelProcessingBlock>(collection)
          .Where(e => e.IsActive)
          .ToList();

      returnedCollection.Sort(CompareMultiProcessingBlocks);

      return returnedCollection.AsReadOnly();
    }

    public static ReadOnlyCollection<XmcMachineStaticDataEntity> SortOnDeviceOrder(this IEnumerable<XmcMachineStaticDataEntity> collection)
    {
      var returnedCollection =
        new List<XmcMachineStaticDataEntity>(collection)
          .Where(e => e.IsActive)
          .ToList();

      returnedCollection.Sort(CompareStaticDataEntity);

      return returnedCollection.AsReadOnly();
    }

    public static ReadOnlyCollection<XmcSElteToEntity> SortOnDeviceOrder(this IEnumerable<XmcSElteToEntity> collection)
    {
      var returnedCollection =
        new List<XmcSElteToEntity>(collection)
          .Where(e => e.IsActive)
          .ToList();

      returnedCollection.Sort(CompareSElteToEntity);

      return returnedCollection.AsReadOnly();
    }

    public static ReadOnlyCollection<XmcExtractionProcessing> SortOnDeviceOrder(this IEnumerable<XmcExtractionProcessing> collection)
    {
      // OrderBy is a stable sort, so extractions with equal SortIndex keep their input order.
      // Filtering after ordering does not change the relative order of the remaining entries.
      var returnedCollection =
        new List<XmcExtractionProcessing>(collection.OrderBy(e => e.SortIndex))
          .Where(e => e.IsActive)
          .ToList();

      return returnedCollection.AsReadOnly();
    }

    private static int CompareTachoProcessingBlocks(XmcTachoProcessingBlock blockA, XmcTachoProcessingBlock blockB)
    {
      // The invariant-culture comparison is linguistic, not ordinal. For example, "a" sorts before
      // "B" here, while an ordinal comparison would put "B" (code 66) before "a" (code 97). A null
      // user id sorts before any non-null one.
      return StringComparer.InvariantCulture.Compare(blockA.GetUserId(ConfigurationView.Hardware), blockB.GetUserId(ConfigurationView.Hardware));
    }

    private static int CompareDynamicProcessingBlocks(XmcDynamicProcessingBlock blockA, XmcDynamicProcessingBlock blockB)
    {
      return StringComparer.InvariantCulture.Compare(blockA.GetUserId(ConfigurationView.Hardware), blockB.GetUserId(ConfigurationView.Hardware));
    }

    private static int CompareAbsoluteShaftProcessingBlocks(XmcDualShaftAbsoluteProcessingBlock blockA, XmcDualShaftAbsoluteProcessingBlock blockB)
    {
      return StringComparer.InvariantCulture.Compare(blockA.GetUserId(ConfigurationView.Hardware), blockB.GetUserId(ConfigurationView.Hardware));
    }
    
    private static int CompareMultiProcessingBlocks(IXmcMultiChannelProcessingBlock blockA, IXmcMultiChannelProcessingBlock blockB)
    {
      return StringComparer.InvariantCulture.Compare(blockA.GetUserId(ConfigurationView.Hardware), blockB.GetUserId(ConfigurationView.Hardware));
    }

    private static int CompareStaticDataEntity(XmcMachineStaticDataEntity entityA, XmcMachineStaticDataEntity entityB)
    {
      return StringComparer.InvariantCulture.Compare(entityA.GetUserId(ConfigurationView.Hardware), entityB.GetUserId(ConfigurationView.Hardware));
    }

    private static int CompareSElteToEntity(XmcSElteToEntity entityA, XmcSElteToEntity entityB)
    {
      // Every comparer passes ConfigurationView.Hardware, so the order follows hardware ids even
      // when another view is shown.
      return StringComparer.InvariantCulture.Compare(entityA.GetUserId(ConfigurationView.Hardware), entityB.GetUserId(ConfigurationView.Hardware));
    }
  }
}
