/*
 * Builds a channel for an existing Mpc4g2 channel slot by running the channel configuration wizard
 * and then letting a processing factory create and assign the channel. Build collects the slot and
 * the other slots of its group into a map keyed by channel type and hands that map to the wizard
 * model. When the wizard returns a slot, Build wraps the real build in an undo/redo transaction.
 * Only CanBuild and Build do work; the add-and-build pair is declined.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Helpers;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Channel;

public class Mpc4g2ChannelSlotBuilder : ISlotItemBuilder
{
  private readonly IWizardService _wizardService;
  private readonly IChannelAndProcessingFactoryService _channelAndProcessingFactoryService;
  public int Priority { get; } = 5;

  public Mpc4g2ChannelSlotBuilder(IWizardService wizardService, IChannelAndProcessingFactoryService channelAndProcessingFactoryService)
  {
    this._wizardService = wizardService;
    this._channelAndProcessingFactoryService = channelAndProcessingFactoryService;
  }

  public bool CanBuild(ISlot slot)
  {
    return slot is Slot<Mpc4g2Channel>;
  }

  public bool CanAddAndBuild(ISlot slot)
  {
    return false;
  }

  public void Build(ISlot slot)
  {
    // The cast throws for any slot that CanBuild would reject, so callers must check CanBuild
    // first.
    var mpc4G2Slot = (Slot<Mpc4g2Channel>)slot;
    var availableChannelTypes = new Dictionary<ChannelType, Slot<Mpc4g2Channel>>()
    {
      {ChannelHelper.GetChannelType(mpc4G2Slot.Descriptor.NodeType), mpc4G2Slot }
    };
    if (slot.OwningCollection != null)
    {
      // Example: slot 2 whose group indexes are {3}, in a collection of 4 slots, gives two
      // entries, one per channel type; an index of 4 or more is skipped by the Count check. Two
      // slots with the same channel type make Dictionary.Add throw.
      if (mpc4G2Slot.OwningCollection.Descriptor.TryGetGroupSlotIndexes(slot.Index, out var groupSlotIndexes, true))
      {
        foreach (var index in groupSlotIndexes)
        {
          if (slot.OwningCollection.Count > index)
          {
            var currentSlot = mpc4G2Slot.OwningCollection.GetElementAt(index);
            availableChannelTypes.Add(ChannelHelper.GetChannelType(currentSlot.Descriptor.NodeType), currentSlot);
          }
        }
      }
    }

    var newChannelInformation = new Mpc4g2NewChannelInformation(availableChannelTypes, _channelAndProcessingFactoryService);
    var result = _wizardService.ShowWizard(Mpc4g2ChannelConfigurationWizardDescriptors.WizardDescriptor, newChannelInformation, new WizardSession<Mpc4g2NewChannelInformation>(newChannelInformation));

    // Nothing changes when the wizard gives no result or no slot. The factory is picked by the
    // processing chosen in the wizard, and Commit is reached only if building returns normally.
    if (result != null && result.TryGetSlot(out var newSlot))
    {
      using (var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Configurator.AddItem, newSlot.Name)))
      {
        var channelProcessing = _channelAndProcessingFactoryService.GetFactory(newChannelInformation.SelectedProcessing, newSlot);
        channelProcessing.BuildAndAssignChannel(newSlot, result.ChannelProperties);
        transaction.Commit();
      }
    }
  }

  /// <summary>
  /// Never supported; CanAddAndBuild returning false tells callers not to reach this.
  /// </summary>
  public void AddAndBuild(ISlot slot)
  {
    throw new NotSupportedException();
  }
}
