/*
 * Declares a fixed set of command definitions grouped as status, alarm and security. Each one is
 * built once from a constant GUID and shared as a static field, so changing a GUID changes which
 * command that definition stands for.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using System;

namespace ch.AlraBex.Lantaria.Commands;

public static class Mpc4g2CommandDefinitionsProvider
{
  #region Status

  public static readonly CommandDefinition TripMultiplyStatus = new(new Guid("{0B4C795D-F44F-4AFF-84C4-A183792C1986}"));

  #endregion

  #region Alarm

  public static readonly CommandDefinition AlarmBypassStatus = new(new Guid("{61FAA704-B024-445B-9C07-561D6313D46C}"));

  public static readonly CommandDefinition AlarmResetStatus = new(new Guid("{16dac278-dc00-4043-bab1-a45e3ff3d305}"));

  #endregion

  #region Security

  public static readonly CommandDefinition CardLock = new(new Guid("{A2A707CA-8A2D-4ae4-9F7A-DDA41845339E}"));

  #endregion
}
