namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
   public abstract class CartesianPairAnalysisParameterEntity : AnalysisParameterEntity
   {
      public override AnalysisParameterType Type => AnalysisParameterType.CartesianPair;

      protected CartesianPairAnalysisParameterEntity(IConfigurationNode configurationNode, AnalysisParameterDefinition definition)
         : base(configurationNode, definition)
      {
      }
   }
}
