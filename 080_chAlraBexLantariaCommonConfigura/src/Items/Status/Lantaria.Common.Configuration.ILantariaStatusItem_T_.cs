/*
 * Adds a settable typed value to a status item.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Status
{
  public interface ILantariaStatusItem<T> : ILantariaStatusItem
  {
    T Value { get; set; }
  }
}
