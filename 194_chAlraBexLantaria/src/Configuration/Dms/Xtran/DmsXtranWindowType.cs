namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
   /// <summary>
   /// Window type
   /// </summary>
   public enum DmsXtranWindowType
   {
      /// <summary>
      /// Rectangle
      /// </summary>
      Rectangle,

      /// <summary>
      /// Hamming
      /// </summary>
      Hamming,

      /// <summary>
      /// Hanning
      /// </summary>
      Hanning,

      /// <summary>
      /// Flat top
      /// </summary>
      FlatTop,

      /// <summary>
      /// Kaiser alpha 1
      /// </summary>
      KaiserAlpha1,

      /// <summary>
      /// Kaiser alpha 5
      /// </summary>
      KaiserAlpha5,

      /// <summary>
      /// Kaiser alpha 10
      /// </summary>
      KaiserAlpha10,

      /// <summary>
      /// Kaiser alpha 20
      /// </summary>
      KaiserAlpha20,

      /// <summary>
      /// Kaiser alpha 25
      /// </summary>
      KaiserAlpha25
   }
}
