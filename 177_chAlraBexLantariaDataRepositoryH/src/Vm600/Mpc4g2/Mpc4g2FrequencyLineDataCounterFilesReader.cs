/*
 * Counts frequency-line rows in the mapped files within the given time ranges and filter
 * constraints. It supplies only the row width taken from the row reader, so counting uses the same
 * row layout that the writer produces.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
  internal class Mpc4g2FrequencyLineDataCounterFilesReader : HdDataCounterFilesReader
  {
    /// <summary>
    /// Must equal the width written by Mpc4g2FrequencyLineDataFileRowWriter, or the base counter
    /// would misalign on every row after the first.
    /// </summary>
    protected override int RowSize
    {
      get
      {
        return Mpc4g2FrequencyLineDataFileRowReader.RowSize;
      }
    }
    public Mpc4g2FrequencyLineDataCounterFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
    : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
    {
    }
  }
}
