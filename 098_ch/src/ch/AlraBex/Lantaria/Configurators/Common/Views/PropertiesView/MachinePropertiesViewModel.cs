/*
 * View models for machinery properties panels that need a speed reference: the generic base
 * collects, once at construction, the scalar data entities below the node that the entity filter
 * marks as speed entities, and the Machine subclass adds its typed Model.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Utils.EntityFilter;
using ch.AlraBex.Lantaria.Configurators.Controls.PropertiesView;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.PropertiesView
{
    public class MachinePropertiesViewModel : MachineryWithReferenceSpeedViewModel<Machine>
    {
        #region Overridden methods

        public sealed override Machine Model
        {
            get => GetValue<Machine>();
            set => SetValue(value);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// base(machine) builds TachoEntities from the argument before Model is assigned, so that
        /// list does not depend on Model.
        /// </summary>
        public MachinePropertiesViewModel(Machine machine) : base(machine)
        {
            Model = machine;
        }

        #endregion
    }

    public abstract class MachineryWithReferenceSpeedViewModel<T> : PropertiesViewModel<T> where T : MachineryConfigurationNode, IMachineryWithSpeedReference
    {
        #region Properties

        public IEnumerable<IScalarDataEntity> TachoEntities { get; }

        #endregion

        #region Constructors

        protected MachineryWithReferenceSpeedViewModel(T machinery)
        {
            // ToArray takes a snapshot, so children added or removed later do not appear in
            // TachoEntities.
            this.TachoEntities = machinery.FindAllChildrenOfType<IScalarDataEntity>(false)
                                                  .Where(d => EntityFilterManager.Instance.IsSpeedEntity(d)).ToArray();
        }

        #endregion
    }
}
