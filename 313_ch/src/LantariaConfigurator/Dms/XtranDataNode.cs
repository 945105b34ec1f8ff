/*
 * Builds configurator graph nodes over Xtran DMS data entities in two families. XtranRawDataNode
 * derives straight from BaseConfiguratorGraphNode and adds nothing. XtranDataNode derives from
 * DmsXtranDataEntityNode and extends it: it appends the scale factor's unit to the property value
 * provider list, ties the entity's BooleanEntities to the node through a tree relation and a data
 * model assignment relation, and puts the model name into tooltips for the processing block
 * property.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace LantariaConfigurator.Dms
{
    internal abstract class XtranRawDataNode<T> : BaseConfiguratorGraphNode<T>
        where T : DmsXtranDataEntity
    {
        #region Construction

        protected XtranRawDataNode([NotNull] T entity)
            : base(entity)
        {
        }

        #endregion Construction
    }

    internal abstract class XtranDataNode<T> : DmsXtranDataEntityNode<T>
        where T : DmsXtranDataEntity
    {
        #region Static

        public const string ProcessingBlock = "ProcessingBlockName";

        public const string ScaleFactor = "ScaleFactor";

        #endregion Static

        #region Construction

        protected XtranDataNode([NotNull] T entity)
            : base(entity)
        {
        }

        #endregion Construction

        #region BaseConfiguratorGraphNode<T>

        public override IEnumerable<string> PropertyValueProviderProperties
        {
            // Adds the nested path "ScaleFactor.Unit" to the base list; the Unit segment comes
            // from nameof, so renaming that member keeps the string in step.
            get { return base.PropertyValueProviderProperties.Concat(new[] { $"{ScaleFactor}.{nameof(global::ch.AlraBex.Lantaria.PhysicalValue.Unit)}" }); }
        }

        protected override void RegisterProperties()
        {
            base.RegisterProperties();
        }

        protected override void RegisterRelations()
        {
            RegisterRelation(new PropertyBasedTreeRelation<T, IEnumerable<IBooleanEntity>>(TreeRelationType.Assignment, this, o => o.BooleanEntities));
            RegisterRelation(new PropertyBasedDataModelRelation<T, IEnumerable<IBooleanEntity>>(TreeRelationType.Assignment, this, o => o.BooleanEntities));

            base.RegisterRelations();
        }

        public override void FillTooltipConfig(ConfigTooltipMap map)
        {
            base.FillTooltipConfig(map);

            // Each call adds one more handler to the map's OnPaint event.
            map.OnPaint += MapOnPaint;
        }

        private void MapOnPaint(object sender, TooltipMapPaintEventArgs e)
        {
            // Only the property named "ProcessingBlockName" is rewritten; this handler leaves
            // every other property's tooltip untouched.
            if (e.PropertyName == ProcessingBlock)
            {
                e.ConfigTooltipData.Text = e.Model.Name;
            }
        }

        #endregion BaseConfiguratorGraphNode<T>
    }
}
