using System;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  /// <summary>Invalid configuration event arguments.</summary>
  internal class InvalidConfigurationEventArgs : EventArgs
  {
    private readonly ValidationResultCollection m_results;
    /// <summary>
    /// May be empty but never null; the constructor rejects a null array.
    /// </summary>
    private readonly ValidationResultLevel[] m_forcedShownLevels;

    /// <summary>Gets the validation results.</summary>
    public ValidationResultCollection Results => this.m_results;

    /// <summary>
    /// Gets the validation levels for which the error dialog box must be shown.
    /// </summary>
    public ValidationResultLevel[] ForcedShownLevels => this.m_forcedShownLevels;

    /// <summary>
    /// Creates a new instance of the <see cref="T:ch.AlraBex.Lantaria.Client.Configurator.InvalidConfigurationEventArgs" /> class.
    /// </summary>
    /// <param name="results">Validation results.</param>
    /// <param name="forcedShownLevels">
    /// Validation levels for which the error dialog box must be shown.
    /// </param>
    /// <exception cref="T:System.ArgumentNullException">
    /// When <paramref name="results" /> is <see langword="null" />.
    /// </exception>
    /// <exception cref="T:System.ArgumentNullException">
    /// When <paramref name="forcedShownLevels" /> is <see langword="null" />.
    /// </exception>
    public InvalidConfigurationEventArgs(ValidationResultCollection results, params ValidationResultLevel[] forcedShownLevels)
    {
      // Passing an explicit null for the params argument leaves forcedShownLevels null and throws
      // here. Calling with no levels gives an empty array instead.
      if (results == null)
        throw new ArgumentNullException("XPUUGQAUAP");
      if (forcedShownLevels == null)
        throw new ArgumentNullException("XPUUGQAUAX");
      this.m_results = results;
      this.m_forcedShownLevels = forcedShownLevels;
    }
  }
}
