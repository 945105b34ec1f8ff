using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
   /// <summary>
   /// Configuration node for one processing block with its signal coupling.
   /// </summary>
   public interface IProcessingBlock:IConfigurationNode
   {
      /// <summary>
      /// Coupling of the signal this block processes.
      /// </summary>
      SignalCoupling Coupling { get; }

      /// <summary>
      /// Gets the name of the processing type. This is static and cannot be changed.
      /// </summary>
      string ProcessingTypeName { get; }

      /// <summary>
      /// Gets the descriptor of this processing block.
      /// </summary>
      ProcessingBlockDescriptor ProcessingBlockDescriptor { get; }
   }
}
