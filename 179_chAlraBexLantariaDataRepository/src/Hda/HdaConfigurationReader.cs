/*
 * Exposes the reading logic of HdConfigurationReader under the IHdaConfigurationReader interface,
 * passing all four constructor arguments straight to the base class and adding no members.
 */
using System;

using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hda;

internal class HdaConfigurationReader (Func<LantariaConfigurationIdentifier> configIdentifierGetter, IFilesArchive filesArchive, IHdConfigurationFilesMapping configurationFilesMapping, HdaConfigurationWriter hdaConfigurationWriter) : HdConfigurationReader (configIdentifierGetter, filesArchive, configurationFilesMapping, hdaConfigurationWriter), IHdaConfigurationReader
{
}
