using System;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  internal class ValidationEventArgs : EventArgs
  {
    public ValidationResultCollection Results { get; }

    public ValidationResultLevel[] ForcedShownLevels { get; }

    public ValidationEventArgs(ValidationResultCollection results, params ValidationResultLevel[] forcedShownLevels)
    {
      this.Results = results;
      this.ForcedShownLevels = forcedShownLevels ?? Array.Empty<ValidationResultLevel>();
    }
  }
}
