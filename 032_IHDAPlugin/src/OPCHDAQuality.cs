namespace I_HDAPluginDBA;

public enum OPCHDAQuality
{
  OPCHDA_BAD = 0x00,
  OPCHDA_UNCERTAIN = 0x40,
  OPCHDA_GOOD = 0xC0
}
