/*
 * Immutable holder tying a data file format version to its header layout and fixed row size; all
 * three values are set once in the constructor and only read afterwards.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public class HdDataFileVersionInfo /* read only */
    {
        public System.Version FileVersion { get; }
        public IFileHeaderInformation FileHeaderInformation { get; }
        public int RowSize { get; }

        public HdDataFileVersionInfo(System.Version fileVersion, IFileHeaderInformation fileHeaderInformation, int rowSize)
        {
            FileVersion = fileVersion;
            FileHeaderInformation = fileHeaderInformation;
            RowSize = rowSize;
        }
    }
}
