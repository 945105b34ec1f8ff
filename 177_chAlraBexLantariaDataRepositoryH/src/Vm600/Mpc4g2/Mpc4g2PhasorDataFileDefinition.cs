/*
 * Declares the single, shared file definition for MPC4 phasor data. It links the standard data
 * file header information, the phasor content identifier, the package identifier and the phasor
 * data type. It also sets the version and fixed row size taken from Mpc4g2PhasorDataRow, and
 * restricts the files to phasor data entities.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.DataRepository.Vm600;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2 {

    /// <summary>
    /// Definition of the MPC4 phasor data files.
    /// </summary>
    public static class Mpc4g2PhasorDataFileDefinition {

        /// <summary>
        /// The phasor writer reads both this definition and its content identifier's
        /// NeedVariableSizeDataFile flag. Changing the version or row size here therefore changes
        /// how files are written and how rows are sized.
        /// </summary>
        public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
                                                                                               Mpc4g2DataRepositoryContentIdentifierProvider.Mpc4g2PhasorDataRepositoryContentIdentifier,
                                                                                               GlobalProvider.PackageId,
                                                                                               DataType.Phasor,
                                                                                               Mpc4g2PhasorDataRow.FileVersion,
                                                                                               Mpc4g2PhasorDataRow.RowSize,
                                                                                               "",
                                                                                               new Type[] { typeof(IMpc4g2PhasorDataEntity) });
    }
}
