/*
 * Exports fixed-limits alarm limits as a node named after the runtime type and titled with the
 * localized display name of the limit's entity limit type. The base definition export then fills
 * in the rest. The constructor registers Id, Name, Type and IsApplyingToTrendEnabledAndModified as
 * properties to ignore before any export runs.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Common.Export
{

    public class FixedLimitsAlarmLimitObjectExporter : ObjectExporter {
        public FixedLimitsAlarmLimitObjectExporter() {
            InitializePropertiesToIgnore();
        }

        /// <inheritdoc />
        public override int Priority => 100;

        /// <inheritdoc />
        public override bool IsApplicable(IDefinedObject definedObject) {
            return definedObject is FixedLimitsAlarmLimit;
        }

        /// <inheritdoc />
        public override ExportedNode Export(IDefinedObject definedObject,
                                            IConfigurationExportService configurationExportService) {
            // The direct cast relies on IsApplicable having accepted the object; any other type
            // would throw InvalidCastException.
            var fixedLimitsAlarmLimit = (FixedLimitsAlarmLimit) definedObject;

            var exportedNode = new ExportedNode(fixedLimitsAlarmLimit.GetType().Name)
                {
                    Title = LantariaLocalizationHelper
                            .GetValueDisplayName<AlarmBooleanEntityLimit>(fixedLimitsAlarmLimit.EntityLimitType)
                };

            base.ExportFromDefinitions(definedObject, configurationExportService, exportedNode);

            return exportedNode;
        }

        private void InitializePropertiesToIgnore() {
            base.AddPropertyToIgnore(nameof(ConfigurationNode.Id));
            base.AddPropertyToIgnore(nameof(ConfigurationNode.Name));
            // Type and the trend flag are given as literal strings, so renaming those properties
            // does not update these entries.
            base.AddPropertyToIgnore("Type");
            base.AddPropertyToIgnore("IsApplyingToTrendEnabledAndModified");
        }
    }

}
