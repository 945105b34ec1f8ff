/*
 * Limits the rectifier choices for the "Extraction.Rectifier" property of a machine static data
 * entity to those its extraction kind supports. A single selection is decided by the runtime type
 * of its Extraction. A multi-selection is decided by the distinct ExtractionType values of all
 * selected entities. Any other context throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Converters;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Converters
{
    public class XmcRectifierConverter : RectifierConverter
    {
        private const string PROPERTY_NAME = "Extraction.Rectifier";

        public XmcRectifierConverter()
            :base(false)
        {
            
        }

        protected override IEnumerable<Rectifier> GetSupportedRectifiers(ITypeDescriptorContext context)
        {
            PropertyDescriptor descriptor = context.PropertyDescriptor;

            // Passes when the component type is XmcMachineStaticDataEntity or one of its base
            // types and the property name matches; any other property falls through to the final
            // throw.
            if(descriptor.ComponentType.IsAssignableFrom(typeof (XmcMachineStaticDataEntity)) &&
               descriptor.Name.Equals(PROPERTY_NAME))
            {
                //Provide a converter for the property only when the specified context is relevant
                if(context.Instance is MultiEditConfigurationNodeWrapper)
                {
                    XmcMachineStaticDataEntity staticDataEntity = (XmcMachineStaticDataEntity)((MultiEditConfigurationNodeWrapper)context.Instance).ConfigurationNode;

                    // An extraction that is neither the frequency-domain nor the time-domain type
                    // falls through to the final throw.
                    if(staticDataEntity.Extraction is XmcFrequencyDomainExtraction)
                    {
                        return XmcFrequencyDomainExtraction.SupportedRectifiers;
                    }

                    if(staticDataEntity.Extraction is XmcTimeDomainExtraction)
                    {
                        return XmcTimeDomainExtraction.SupportedRectifiers;        
                    }

                }else if(context.Instance is MultiEditConfigurationNodeWrapper[])
                {
                    //Check whether all selected static data entities are subject to using the same rectifiers

                    MultiEditConfigurationNodeWrapper[] wrappers = (MultiEditConfigurationNodeWrapper[])context.Instance;

                    // The cast throws if any selected node is not a static data entity. For
                    // example, two time-domain entities and one frequency-domain entity give two
                    // distinct types.
                    XmcExtractionType[] extractionTypes =
                        wrappers.Select(w => w.ConfigurationNode).
                            Cast<XmcMachineStaticDataEntity>().Select(e => e.Extraction.ExtractionType).Distinct().ToArray();

                    if(extractionTypes.Length == 1)
                    {
                        switch (extractionTypes[0])
                        {
                            case XmcExtractionType.TimeDomain:
                                return XmcTimeDomainExtraction.SupportedRectifiers;
                            case XmcExtractionType.FrequencyDomain:
                                return XmcFrequencyDomainExtraction.SupportedRectifiers;
                            default:
                                throw new NotSupportedException("Converter cannot supported the specified context with PropertyDescriptor of name: " + context.PropertyDescriptor.Name);
                        }
                    }

                    // Mixed extraction types, or an empty selection, yield no rectifiers, so no
                    // shared choice is offered.
                    return new List<Rectifier>(0);
                }

            }

            throw new NotSupportedException("Converter cannot supported the specified context with PropertyDescriptor of name: " + context.PropertyDescriptor.Name);
        }
    }
}
