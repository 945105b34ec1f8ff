/*
 * Display settings for one state value: the state value id it matches, its swatch color, and
 * either the configured name or a user-entered name.
 */
using System;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.StateIndicator
{
    public class MimicStateValueDescriptor
    {
        public Color Color { get; set; }

        public Guid StateValueId { get; set; }
        public string DefaultStateValueName { get; set; }
        public string NewStateValueName { get; set; }

        public bool UseAutoName { get; set; }

        /// <summary>
        /// Leaves UseAutoName false, so NewStateValueName is what gets shown.
        /// </summary>
        public MimicStateValueDescriptor()
        {
        }

        public MimicStateValueDescriptor(Guid stateValueId, string defaultStateValueName, Color color)
        {
            // Starts with the configured name in use until a user sets NewStateValueName and
            // clears this flag.
            UseAutoName = true;
            StateValueId = stateValueId;
            DefaultStateValueName = defaultStateValueName;
            Color = color;
        }
    }
}
