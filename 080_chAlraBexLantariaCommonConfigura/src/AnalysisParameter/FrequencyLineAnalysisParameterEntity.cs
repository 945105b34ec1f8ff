namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
   using System.Collections.Generic;

   public abstract class FrequencyLineAnalysisParameterEntity : AnalysisParameterEntity
   {
      public abstract PhysicalQuantity FrequencyPhysicalQuantity { get; }

      public abstract IEnumerable<Rectifier> FrequencyCompatibleRectifiers { get; }

      public override AnalysisParameterType Type => AnalysisParameterType.FrequencyLine;

      protected FrequencyLineAnalysisParameterEntity(IConfigurationNode configurationNode, AnalysisParameterDefinition definition)
         : base(configurationNode, definition)
      {
      }
   }
}
