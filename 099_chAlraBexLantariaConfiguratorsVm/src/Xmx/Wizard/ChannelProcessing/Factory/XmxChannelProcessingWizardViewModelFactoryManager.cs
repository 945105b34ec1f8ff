/*
 * Keeps one process-wide list of channel processing wizard page factories and picks the one that
 * handles a new-channel request. The static constructor registers four factories before any member
 * is used. RegisterFactory appends further factories to the end of that same list.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelProcessing.Factory
{
  public static class XmxChannelProcessingWizardViewModelFactoryManager
  {
    private static readonly List<IXmxChannelProcessingWizardViewModelFactory> _factories;

    static XmxChannelProcessingWizardViewModelFactoryManager()
    {
      _factories = new List<IXmxChannelProcessingWizardViewModelFactory>();
      RegisterFactory(new XmxDualShaftRelativeVibrationWizardViewModelFactory());
      RegisterFactory(new XmxDualBearingAbsoluteVibrationWizardViewModelFactory());
      RegisterFactory(new XmxDualShaftAbsoluteVibrationWizardViewModelFactory());
      RegisterFactory(new XmxQuadJournalBearingVibrationWizardViewModelFactory());
    }

    public static void RegisterFactory(IXmxChannelProcessingWizardViewModelFactory factory)
    {
      _factories.Add(factory);
    }

    public static IXmxChannelProcessingWizardViewModelFactory GetFactory(Channel.XmxNewChannelInformation newChannelInformation)
    {
      // Factories are tried in registration order, and the first whose IsApplicable returns true
      // wins. When none match, FirstOrDefault returns null.
      return _factories.FirstOrDefault((IXmxChannelProcessingWizardViewModelFactory f) => f.IsApplicable(newChannelInformation));
    }
  }
}
