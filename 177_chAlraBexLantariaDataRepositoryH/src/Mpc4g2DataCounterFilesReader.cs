/*
 * Sets up the HD data-counter reader for Mpc4g2 files: its only own logic is the row size, taken
 * from the scalar row reader, and every constructor argument goes unchanged to
 * HdDataCounterFilesReader.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal class Mpc4g2DataCounterFilesReader :
    HdDataCounterFilesReader
{
  protected override int RowSize => Mpc4g2ScalarDataFileRowReader.RowSize;

  public Mpc4g2DataCounterFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
    : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
  {

  }
}
