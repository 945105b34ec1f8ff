namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
   public abstract class ScalarAnalysisParameterEntity : AnalysisParameterEntity
   {
      public override AnalysisParameterType Type => AnalysisParameterType.Scalar;

      protected ScalarAnalysisParameterEntity(IConfigurationNode configurationNode, AnalysisParameterDefinition definition)
         : base(configurationNode, definition)
      {
      }
   }
}
