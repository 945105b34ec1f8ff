using System;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  /// <summary>
  /// Converts between dialog results, YesNoCancel and nullable booleans.
  /// </summary>
  internal static class YesNoCancelExtensions
  {
    /// <summary>
    /// Converts a <see cref="T:ch.AlraBex.Lantaria.Client.Configurator.YesNoCancel" /> into a <see cref="T:System.Nullable`1" /> of <see cref="T:System.Boolean" />.
    /// </summary>
    /// <param name="value">The value to convert.</param>
    /// <returns>A <see cref="T:System.Nullable`1" /> of <see cref="T:System.Boolean" />.</returns>
    public static bool? ToBool(this YesNoCancel value)
    {
      // Cancel maps to null, so callers must treat null as cancellation, not as no.
      switch (value)
      {
        case YesNoCancel.Yes:
          return new bool?(true);
        case YesNoCancel.No:
          return new bool?(false);
        case YesNoCancel.Cancel:
          return new bool?();
        default:
          // Values outside the enum throw instead of being guessed.
          throw new NotSupportedException();
      }
    }

    /// <summary>
    /// Converts a <see cref="T:System.Windows.Forms.DialogResult" /> into a <see cref="T:ch.AlraBex.Lantaria.Client.Configurator.YesNoCancel" /> value.
    /// </summary>
    /// <param name="result">The value to convert.</param>
    /// <returns>A <see cref="T:ch.AlraBex.Lantaria.Client.Configurator.YesNoCancel" /> value.</returns>
    public static YesNoCancel ToYesNoCancel(this DialogResult result)
    {
      switch (result)
      {
        // OK counts as Yes so that OK/Cancel dialogs fit the same flow.
        case DialogResult.OK:
        case DialogResult.Yes:
          return YesNoCancel.Yes;
        case DialogResult.No:
          return YesNoCancel.No;
        case DialogResult.Cancel:
        // Abort and Ignore count as Cancel. Other results such as None or Retry throw.
        case DialogResult.Abort:
        case DialogResult.Ignore:
          return YesNoCancel.Cancel;
        default:
          throw new NotSupportedException();
      }
    }
  }
}
