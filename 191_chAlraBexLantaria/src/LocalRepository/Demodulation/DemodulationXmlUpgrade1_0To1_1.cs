/*
 * Upgrades demodulation package XML from version 1.0 to 1.1 by adding two alarm state entities to
 * the document. The base class receives the package id, the from and to versions, the DoUpdate
 * delegate and one prerequisite: the standard package at version 3.31.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper;
using ch.AlraBex.Lantaria.Demodulation;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using System;
using System.Xml.Linq;
namespace ch.AlraBex.Lantaria.LocalRepository.Demodulation
{
    internal class DemodulationXmlUpgrade1_0To1_1 : GenericXmlUpgrade
    {
        public DemodulationXmlUpgrade1_0To1_1()
            : base(DemodulationGlobalProvider.PackageId, new Version(1, 0), new Version(1, 1), DoUpdate, new System.Collections.Generic.List<Tuple<PackageIdentifier, Version>>() { new Tuple<PackageIdentifier, Version>(PackageIdentifier.Standard, new Version(3, 31))})
        {
        }

        /// <summary>
        /// Changes the given document in place and returns that same instance. The two alarm
        /// entities are added in a fixed order.
        /// </summary>
        private static XDocument DoUpdate(XDocument document)
        {
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, WellKnownObjectId.AlarmMinimumFilteredValueBlsid);
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, WellKnownObjectId.AlarmMinimumSpectrumCarpetStartFrequencyBlsid);

            return document;
        }
    }
}
