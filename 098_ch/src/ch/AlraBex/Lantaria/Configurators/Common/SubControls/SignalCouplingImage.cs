/*
 * Immutable description of one signal coupling image, together with the coupling flags and
 * signal-sign conditions under which it fits an input channel. IsApplicable tests those conditions
 * in order. It does not consult ImagePath or the DC and AC availability flags.
 */
using JetBrains.Annotations;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls;

public class SignalCouplingImage
{
  public string ImagePath { get; }
  public bool IsDcInformationAvailable { get; }
  public SignalCoupling SignalCoupling { get; }
  public bool IsAcInformationAvailable { get; }
  [CanBeNull]
  public bool? IsPositiveSignal { get; }
  [CanBeNull]
  public bool? IsNegativeSignal { get; }
  public bool IsUsableIfNoRangeSet { get; }

  public SignalCouplingImage(string imagePath, SignalCoupling signalCoupling, [CanBeNull] bool? isPositiveSignal, [CanBeNull] bool? isNegativeSignal,
    bool isDcInformationAvailable, bool isAcInformationAvailable, bool isUsableIfNoRangeSet)
  {
    ImagePath = imagePath;
    SignalCoupling = signalCoupling;
    IsPositiveSignal = isPositiveSignal;
    IsNegativeSignal = isNegativeSignal;
    IsDcInformationAvailable = isDcInformationAvailable;
    IsAcInformationAvailable = isAcInformationAvailable;
    IsUsableIfNoRangeSet = isUsableIfNoRangeSet;
  }

  public bool IsApplicable([CanBeNull] IInputChannel inputChannel)
  {
    // Any shared coupling flag bit is enough; if the flags do not overlap, the image is rejected.
    if (inputChannel == null || (inputChannel.Coupling & SignalCoupling) == 0)
      return false;
    if (inputChannel.SensorChain.SensorSystemRange == null)
      return IsUsableIfNoRangeSet;
    // A null sign flag sets no condition. For a range of -5 to 5, IsPositiveSignal true passes
    // because 5 > 0, and IsNegativeSignal false then returns false because -5 < 0.
    if (IsPositiveSignal != null && IsPositiveSignal != inputChannel.SensorChain.SensorSystemRange.MaximumValue > 0)
      return false;
    if (IsNegativeSignal != null)
      return IsNegativeSignal == inputChannel.SensorChain.SensorSystemRange.MinimumValue < 0;
    return true;
  }
}
