namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor
{
   /// <summary>
   ///    an enumeration for channel type
   /// </summary>
   public enum ChannelType
   {
      /// <summary>
      /// Number of channels grouped: one, two or four.
      /// </summary>
      Single,
      Dual,
      Quad
   }
}
