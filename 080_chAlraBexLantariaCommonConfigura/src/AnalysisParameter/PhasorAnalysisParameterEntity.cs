namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
   using System.Collections.Generic;

   public abstract class PhasorAnalysisParameterEntity : AnalysisParameterEntity
   {
      public abstract PhysicalQuantity PhasePhysicalQuantity { get; }

      public abstract IEnumerable<Rectifier> PhaseCompatibleRectifiers { get; }

      public abstract PhysicalQuantity FrequencyPhysicalQuantity { get; }

      public abstract IEnumerable<Rectifier> FrequencyCompatibleRectifiers { get; }

      public override AnalysisParameterType Type => AnalysisParameterType.Phasor;

      protected PhasorAnalysisParameterEntity(IConfigurationNode configurationNode, AnalysisParameterDefinition definition)
         : base(configurationNode, definition)
      {
      }
   }
}
