/*
 * Maps a descriptor type to a new, empty descriptor instance, typically to be filled afterwards by
 * its ReadXml.
 */
using ch.AlraBex.Lantaria.Client.Series.SeriesDimensions.Descriptor;
using System;

namespace ch.AlraBex.Lantaria.Client.Series
{
  public static class SeriesDimensionDescriptorFactory
  {
    public static SeriesDimensionDescriptor CreateSeriesDimensionDescriptor(SeriesDimensionDescriptorType seriesDimensionDescriptorType)
    {
      // Each supported type yields a parameterless instance whose DimensionType stays at its
      // default until it is set or read from XML.
      switch (seriesDimensionDescriptorType)
      {
        case SeriesDimensionDescriptorType.SeriesDimensionFloatDescriptor:
          return new SeriesDimensionFloatDescriptor();

        case SeriesDimensionDescriptorType.SeriesDimensionDateTimeDescriptor:
          return new SeriesDimensionDateTimeDescriptor();

        case SeriesDimensionDescriptorType.SeriesDimensionStateDescriptor:
          return new SeriesDimensionStateDescriptor();

        default:
          // Any other descriptor type value is rejected, so adding a descriptor kind requires a
          // new case here.
          throw new NotSupportedException($"SeriesDimensionDescriptorFactory doesn't support type {seriesDimensionDescriptorType}");
      }
    }
  }
}
