namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
   using System.Collections.Generic;

   public abstract class SpectrumAnalysisParameterEntity : AnalysisParameterEntity
   {
      public abstract PhysicalQuantity PhasePhysicalQuantity { get; }

      public abstract IEnumerable<Rectifier> PhaseCompatibleRectifiers { get; }

      public override AnalysisParameterType Type => AnalysisParameterType.Spectrum;

      protected SpectrumAnalysisParameterEntity(IConfigurationNode configurationNode, AnalysisParameterDefinition definition)
         : base(configurationNode, definition)
      {
      }
   }
}
