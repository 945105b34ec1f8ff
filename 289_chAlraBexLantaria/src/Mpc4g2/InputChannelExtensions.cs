/*
 * Maps each input channel to the fixed device value strings used for it. Every channel has a
 * device value, but only the four dynamic inputs have a reference value.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using System;

namespace ch.AlraBex.Lantaria.Mpc4g2;

public static class InputChannelExtensions

{
  #region Public methods

  /// <summary>
  /// Covers all four dynamic and both auxiliary inputs; any other enum value throws
  /// ArgumentOutOfRangeException.
  /// </summary>
  public static string GetDeviceValue(this Mpc4g2InputId input)

  {
    switch (input)

    {
      case Mpc4g2InputId.DynInput1:
        return "id3";
      case Mpc4g2InputId.DynInput2:
        return "id9";
      case Mpc4g2InputId.DynInput3:
        return "id25";
      case Mpc4g2InputId.DynInput4:
        return "id31";
      case Mpc4g2InputId.AuxInput1:
        return "id37";
      case Mpc4g2InputId.AuxInput2:
        return "id43";
      default:
        throw new ArgumentOutOfRangeException(nameof(input), input, null);
    }
  }

  /// <summary>
  /// Auxiliary inputs have no reference value and throw NotSupportedException here, unlike
  /// GetDeviceValue, which throws ArgumentOutOfRangeException for unknown values.
  /// </summary>
  public static string GetReferenceDeviceValue(this Mpc4g2InputId input)

  {
    switch (input)

    {
      case Mpc4g2InputId.DynInput1:

        return "id1";

      case Mpc4g2InputId.DynInput2:

        return "id7";

      case Mpc4g2InputId.DynInput3:

        return "id23";

      case Mpc4g2InputId.DynInput4:

        return "id29";

      default:

        throw new NotSupportedException();
    }
  }

  #endregion
}
