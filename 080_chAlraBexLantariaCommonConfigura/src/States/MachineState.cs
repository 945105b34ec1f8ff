using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.States
{
    /// <summary>
    /// The common informations of an MachineState
    /// </summary>
    public abstract class MachineState : LantariaStateEntity
    {
        /// <summary>
        /// Shared base definition, chained by subclasses such as CustomMachineState.
        /// </summary>
        public static readonly PersistedElementDefinition<MachineState> PersistanceDefinition;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// All machine states share one state definition, so the id is the same for every instance.
        /// </summary>
        public override Guid DefinitionId => Definition.Id;

        public override ILantariaStateDefinition Definition => StatesDefinitionProvider.MachineState.Definition;

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineState"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        protected MachineState(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineState"/> class.
        /// </summary>
        protected MachineState()
        {
        }

        static MachineState()
        {
            // Declares no properties of its own and only chains to the state entity definition.
            PersistanceDefinition = new PersistedElementDefinition<MachineState>(ResourceStrings.Get(48620),
                                                                      new IPropertyDefinition<MachineState>[]
                                                                          {
                                                                          },
                                                                      LantariaStateEntity.PersistanceDefinition);
        }
    }
}
