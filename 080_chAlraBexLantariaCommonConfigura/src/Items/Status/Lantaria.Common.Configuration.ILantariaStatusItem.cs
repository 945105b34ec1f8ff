/*
 * Describes a status item by its entity and item identifiers.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Status
{
  public interface ILantariaStatusItem : ILantariaItem
  {
    ILantariaStatusEntityIdentifier EntityIdentifier { get; }

    ILantariaStatusItemIdentifier Identifier { get; }
  }
}
