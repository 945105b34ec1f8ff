namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
   public abstract class OrbitAnalysisParameterEntity : AnalysisParameterEntity
   {
      public override AnalysisParameterType Type => AnalysisParameterType.Orbit;

      protected OrbitAnalysisParameterEntity(IConfigurationNode configurationNode, AnalysisParameterDefinition definition)
         : base(configurationNode, definition)
      {
      }
   }
}
