
namespace ch.AlraBex.Lantaria.Client.Plot
{
   /// <summary>
   /// This class contains the result of a hit test on the ChartControl. It contains information about
   /// which chart object and element type was hit, and the corresponding object of the chart element.
   /// </summary>
   public class HitTestResult
   {
      /// <summary>
      /// Until a hit sets it, the element defaults to Unknown rather than the enum's zero value.
      /// </summary>
      public LantariaChartElement ChartElement { get; set; }

      public object ChartElementObject { get; set; }

      public object ChartObject { get; set; }

      public HitTestResult()
      {
         // Objects stay null when nothing was hit.
         ChartElement = LantariaChartElement.Unknown;
      }
   }
}
