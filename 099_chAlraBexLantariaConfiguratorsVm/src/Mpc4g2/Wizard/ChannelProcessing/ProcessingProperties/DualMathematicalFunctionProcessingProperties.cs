/*
 * Holds the settings for a dual mathematical function processing: the selected function, two
 * static data entities A and B, and single channels keyed by slot id.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing.ProcessingProperties
{
  using System;
  using System.Collections.Generic;

  using ch.AlraBex.Lantaria.Common.Configuration;
  using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
  using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;

  public class DualMathematicalFunctionProcessingProperties
    : IProcessingProperties
  {
    public MathematicalFunction Function { get; set; }

    public IMpc4g2StaticDataEntity DataEntityA { get; set; }

    public IMpc4g2StaticDataEntity DataEntityB { get; set; }

    /// <summary>
    /// Getter-only and created empty, so it is never null; callers fill this dictionary rather than
    /// replace it.
    /// </summary>
    public Dictionary<Guid, ISingleChannel> SingleChannelsBySlotIds { get; } = new();
  }
}
