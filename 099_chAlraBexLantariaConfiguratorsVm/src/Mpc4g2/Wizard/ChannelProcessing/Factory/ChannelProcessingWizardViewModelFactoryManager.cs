/*
 * Keeps one process-wide list of wizard page view model factories for Mpc4g2 channel processing
 * and picks one for a given new-channel model. The static constructor registers fifteen built-in
 * factories before any member is used. GetFactory asks each factory in registration order and
 * returns the first whose IsApplicable accepts the model.
 */
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing.Factory
{
  using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;

  public static class ChannelProcessingWizardViewModelFactoryManager
  {
    private static readonly List<IMpc4g2ChannelProcessingWizardViewModelFactory> _factories = new();

    static ChannelProcessingWizardViewModelFactoryManager()
    {
      RegisterFactory(new DualBearingAbsoluteVibrationWizardViewModelFactory());
      RegisterFactory(new DualShaftRelativeVibrationWizardViewModelFactory());
      RegisterFactory(new DualShaftAbsoluteVibrationWizardViewModelFactory());
      RegisterFactory(new DeltaQuasiStaticPressureWizardViewModelFactory());
      RegisterFactory(new DeltaQuasiStaticTemperatureWizardViewModelFactory());
      RegisterFactory(new DualMathematicalFunctionWizardViewModelFactory());
      RegisterFactory(new DifferentialHousingExpansionWizardViewModelFactory());
      RegisterFactory(new DualShaftAxialPositionShaftEndWizardViewModelFactory());
      RegisterFactory(new DualShaftAxialPositionCollarWizardViewModelFactory());
      RegisterFactory(new DifferentialExpansionDualTaperWizardViewModelFactory());
      RegisterFactory(new DifferentialExpansionSingleTaperWizardViewModelFactory());
      RegisterFactory(new RotorExpansionSingleTaperWizardViewModelFactory());
      RegisterFactory(new RotorExpansionDualTaperWizardViewModelFactory());
      RegisterFactory(new DualDifferentialExpansionCollarWizardViewModelFactory());
      RegisterFactory(new DualRotorExpansionCollarWizardViewModelFactory());
    }

    /// <summary>
    /// Appends without checking for duplicates; because the first match wins, a factory added here
    /// is never picked for a processing that a built-in factory already accepts.
    /// </summary>
    public static void RegisterFactory(IMpc4g2ChannelProcessingWizardViewModelFactory factory)
    {
      _factories.Add(factory);
    }

    public static IMpc4g2ChannelProcessingWizardViewModelFactory GetFactory(Mpc4g2NewChannelInformation newChannelInformation)
    {
      // Returns null when no factory applies, so callers must handle a missing page.
      return _factories.FirstOrDefault(f => f.IsApplicable(newChannelInformation));
    }
  }
}
