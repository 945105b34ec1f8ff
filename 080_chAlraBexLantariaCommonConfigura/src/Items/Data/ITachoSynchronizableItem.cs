namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
   /// <summary>
   /// Tacho synchronizable LANTARIA data item interface
   /// </summary>
   public interface ITachoSynchronizableItem
   {
      /// <summary>
      /// Unique tacho synchronization index
      /// </summary>
      int TachoSynchronizationIndex { get; }
   }
}
