/*
 * Claims state entities for export with priority 100 and keeps the inherited export logic. At
 * construction it registers five properties to ignore: the monitoring relay, state provider,
 * source channel, its always-valid flag and the entity type.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Common.Export
{

    public class LantariaStateEntityObjectExporter : ObjectExporter {
        public LantariaStateEntityObjectExporter() {
            InitializePropertiesToIgnore();
        }

        /// <inheritdoc />
        public override int Priority => 100;

        /// <inheritdoc />
        public override bool IsApplicable(IDefinedObject definedObject) {
            return definedObject is LantariaStateEntity;
        }

        private void InitializePropertiesToIgnore() {
            // The names are plain strings, so they must match the property names exactly and do
            // not follow renames.
            base.AddPropertyToIgnore("MonitoringRelay");
            base.AddPropertyToIgnore("StateProvider");
            base.AddPropertyToIgnore("SourceChannel");
            base.AddPropertyToIgnore("IsSourceChannelAlwaysValid");
            base.AddPropertyToIgnore("EntityType");
        }
    }

}
