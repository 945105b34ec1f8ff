/*
 * Base for vector analysis parameters, which report their type as Vector and pass construction
 * straight to the shared base.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
   using System.Collections.Generic;

   public abstract class VectorAnalysisParameterEntity : AnalysisParameterEntity
   {
      public abstract PhysicalQuantity PhasePhysicalQuantity { get; }

      /// <summary>
      /// Each subclass supplies which rectifiers may be applied to its phase value.
      /// </summary>
      public abstract IEnumerable<Rectifier> PhaseCompatibleRectifiers { get; }

      public override AnalysisParameterType Type => AnalysisParameterType.Vector;

      protected VectorAnalysisParameterEntity(IConfigurationNode configurationNode, AnalysisParameterDefinition definition)
         : base(configurationNode, definition)
      {
      }
   }
}
