/*
 * Base for waveform analysis parameters: it only reports its type as Waveform and passes the node
 * and definition unchanged to the shared base constructor.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
   public abstract class WaveformAnalysisParameterEntity : AnalysisParameterEntity
   {
      public override AnalysisParameterType Type => AnalysisParameterType.Waveform;

      protected WaveformAnalysisParameterEntity(IConfigurationNode configurationNode, AnalysisParameterDefinition definition)
         : base(configurationNode, definition)
      {
      }
   }
}
