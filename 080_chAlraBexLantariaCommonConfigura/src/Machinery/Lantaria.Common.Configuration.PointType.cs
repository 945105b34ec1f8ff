/*
 * Point kinds start at 1, so default(PointType), zero, matches neither named member.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
  public enum PointType
  {
    SinglePoint = 1,
    MultiPoint = 2
  }
}
