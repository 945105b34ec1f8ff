namespace ch.AlraBex.Lantaria.Client.Chart
{
  public partial class ChartPageLayout
  {
    public void DumpLayout()
    {
      for (var row = 0; row < _elements.Count; row++)
      {
        System.Diagnostics.Debug.WriteLine($"Row {row}: {string.Join(" | ", _elements[row].ConvertAll(e => e?.GetType().Name ?? "-"))}");
      }
    }
  }
}
