using System;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  /// <summary>Invalid configuration exception class.</summary>
  internal class ConfigurationValidationException : Exception
  {
    /// <summary>
    /// Never null; the constructor rejects a null collection.
    /// </summary>
    private readonly ValidationResultCollection m_results;

    /// <summary>Gets the validation results</summary>
    public ValidationResultCollection Results => this.m_results;

    /// <summary>
    /// Creates a new instance of the <see cref="T:ch.AlraBex.Lantaria.Client.Configurator.ConfigurationValidationException" /> class.
    /// </summary>
    /// <param name="results">Validation results.</param>
    /// <exception cref="T:System.ArgumentNullException">
    /// When <paramref name="results" /> is <see langword="null" />.</exception>
    public ConfigurationValidationException(ValidationResultCollection results)
    {
      // The check comes before assignment, so a constructed instance always holds results.
      if (results == null)
        throw new ArgumentNullException("XPUUGQAUAK");
      this.m_results = results;
    }
  }
}
