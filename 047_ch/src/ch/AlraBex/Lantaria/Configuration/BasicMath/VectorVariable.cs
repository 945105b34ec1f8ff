/*
 * Defines a ScalarVariable kind that adds an angle test value. Its persistence definition adds no
 * properties of its own, supplies a factory and chains to the ScalarVariable definition.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.BasicMath
{
    /// <summary>
    /// The variables in algorithm, represents a <see cref="StaticVector"/>
    /// </summary>
    public class VectorVariable : ScalarVariable
    {
        /// <summary>
        /// Hides the inherited field so that this type's definition is reached through
        /// ElementDefinition.
        /// </summary>
        public new static readonly PersistedElementDefinition<VectorVariable> PersistanceDefinition;

        static VectorVariable() {
            const string typeId = @"00000000-0000-0000-0000-000000000000";//VectorVariable
            // The property array is empty, so TestAngleValue is not persisted; the factory creates
            // instances when loading.
            PersistanceDefinition = new PersistedElementDefinition<VectorVariable>(typeId, new IPropertyDefinition<VectorVariable>[0],
                () => new VectorVariable(), ScalarVariable.PersistanceDefinition);
        }

        public override IElementDefinition ElementDefinition {
            get { return PersistanceDefinition; }
        }

        public float TestAngleValue { get; set; }

        /// <summary>
        /// Copies only Name, TestValue and TestAngleValue into a new instance; all other state
        /// keeps its default values.
        /// </summary>
        public override StaticVariable Clone() {
            return new VectorVariable {
                Name = Name,
                TestValue = TestValue,
                TestAngleValue = TestAngleValue,
            };
        }
    }
}
