/*
 * Exports an Rlc16SilDevice as a root node titled with the card name and its slot name, split into
 * three sections. The constructor registers which property names belong to which section. Export
 * then creates the sections under the same localized titles and hands the rest to
 * ExportFromDefinitions on the base ObjectExporter, which holds the descriptors and the ignore
 * list registered here. Apart from the device type, the code matches
 * Rlc16StandardDeviceObjectExporter.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Rlc16;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Sil.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Rlc16Sil.Export
{
    public class Rlc16SilDeviceObjectExporter : ObjectExporter
    {
        public override int Priority => 100;

        public Rlc16SilDeviceObjectExporter()
        {
            this.InitializePropertiesToIgnore();
            this.InitializeSectionDescriptors();
        }

        public override bool IsApplicable(IDefinedObject definedObject)
        {
            return (definedObject as Rlc16SilDevice != null);
        }

        public override ExportedNode Export(IDefinedObject definedObject, IConfigurationExportService configurationExportService)
        {
            Rlc16SilDevice card = (Rlc16SilDevice)definedObject;
            // card.Slot is read for the root node title, so a device with no slot throws
            // NullReferenceException here.
            var exportedNode = new ExportedRootNode(card.Name, card.Slot.Name) { UseTitle = false };
            
            // These titles are the same localized strings used as keys in
            // InitializeSectionDescriptors, so keep the two places equal when changing either.
            exportedNode.AddSection(Localization.Packages.Vm600.Export.CardProperties);
            exportedNode.AddSection(Localization.Packages.Vm600.Export.LogicalFunctions);
            exportedNode.AddSection(Localization.Packages.Vm600.Export.Relays);
    
            base.ExportFromDefinitions(definedObject, configurationExportService, exportedNode);
    
            return exportedNode;
        }
        
        /// <summary>
        /// Empty, so no device property is left out of the generic export.
        /// </summary>
        private void InitializePropertiesToIgnore()
        {
        }
    
        private void InitializeSectionDescriptors()
        {
            // These names are plain strings rather than nameof, so renaming a device property is
            // not caught by the compiler and must be mirrored here by hand.
            base.AddSectionDescriptor(Localization.Packages.Vm600.Export.CardProperties
                                    , new List<string>
                                        {
                                        "Scaling",
                                        "Bypassed",
                                        "ExternalSensorCircuitsMode",
                                        "ReLCFilterMode",
                                        }
                                    );
            base.AddSectionDescriptor(Localization.Packages.Vm600.Export.LogicalFunctions
                                    , new List<string>
                                          {
                                          nameof(Rlc16SilDevice.LogicalFunctions),
                                          }
                                    );
            base.AddSectionDescriptor(Localization.Packages.Vm600.Export.Relays
                                    , new List<string>
                                        {
                                        nameof(Rlc16SilDevice.Relays),
                                        }
                                    );
        }
    }
}
