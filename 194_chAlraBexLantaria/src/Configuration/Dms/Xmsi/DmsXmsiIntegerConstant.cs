/*
 * Defines a configuration node that holds one integer. A persistence definition reads and writes
 * that integer, creates instances from an id and is chained to the base constant's definition.
 * Cloning copies the base state first, then the integer.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public class DmsXmsiIntegerConstant : DmsXmsiConstant
    {
        protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXmsiIntegerConstant;

        /// <summary>
        /// The integer is stored under "Value" through its getter and setter, and loaded elements
        /// are built with the internal id constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXmsiIntegerConstant> PersistanceDefinition =
        new PersistedElementDefinition<DmsXmsiIntegerConstant>(
                "XmsiIntegerConstant",
                new[] {
                    new ObjectDefinition<DmsXmsiIntegerConstant, int>("Value", x => x.Value, (x, y) => x.Value = y, true),
                },
                (id) => new DmsXmsiIntegerConstant(id),
                DmsXmsiConstant.PersistanceDefinition
        );

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public int Value { get; set; }

        public DmsXmsiIntegerConstant()
        {
        }

        internal DmsXmsiIntegerConstant(Guid id) : base(id)
        {

        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // For a source of any other node type, only the base state is copied and Value keeps
            // its current value.
            if (sourceNode is DmsXmsiIntegerConstant constant)
            {
                Value = constant.Value;
            }
        }
    }
}
