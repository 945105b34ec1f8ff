/*
 * Provides the standard dynamic processing used by magnetic-flux monitoring, persisted with no
 * properties of its own and chained to the base definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.MagneticFlux
{
    public class XmxMagneticFluxProcessingBlockStandardDynamicProcessing : XmxStandardDynamicProcessing
    {
        //──────────┤ Attributes ├──────────
        public static readonly PersistedElementDefinition<XmxMagneticFluxProcessingBlockStandardDynamicProcessing> PersistanceDefinition
            = new PersistedElementDefinition<XmxMagneticFluxProcessingBlockStandardDynamicProcessing>(nameof(XmxMagneticFluxProcessingBlockStandardDynamicProcessing), new IPropertyDefinition<XmxMagneticFluxProcessingBlockStandardDynamicProcessing>[] { }, id => new XmxMagneticFluxProcessingBlockStandardDynamicProcessing(id), XmxStandardDynamicProcessing.PersistanceDefinition);

        //──────────┤ Properties ├──────────
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        /// <summary>
        /// Always yields an empty sequence, so this processing offers no data entity domains,
        /// whatever the base would report.
        /// </summary>
        public override IEnumerable<DataEntityDomain> Domains => Enumerable.Empty<DataEntityDomain>();

        //──────────┤ Constructors ├──────────
        public XmxMagneticFluxProcessingBlockStandardDynamicProcessing(Rectifier spectrumDefaultPreferredRectifier) : base(spectrumDefaultPreferredRectifier)
        {
        }

        /// <summary>
        /// Used by the persistence factory; unlike the other constructor it passes no preferred
        /// rectifier to the base.
        /// </summary>
        public XmxMagneticFluxProcessingBlockStandardDynamicProcessing(Guid id) : base(id)
        { }
    }
}
