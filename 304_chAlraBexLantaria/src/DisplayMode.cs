/*
 * Closed set of two display modes, each a fixed Guid with a localized description. Equality and
 * hashing use only the Guid, and TryParse maps a Guid or its string form back to the matching
 * static instance.
 */
using System;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria
{
    public class DisplayMode : IEquatable<DisplayMode>
    {
        public Guid Identifier { get; }

        public string Description { get; }

        /// <summary>
        /// Private, so the two static fields below are the only instances.
        /// </summary>
        private DisplayMode(Guid identifier, string description)
        {
            Identifier = identifier;
            Description = description;
        }

        public static readonly DisplayMode TextMode = new DisplayMode(new Guid("B9AF3EC1-34E9-40d8-8FE9-09BB04A0ACED"), Properties.Resources.DisplayModeTextMode);
        public static readonly DisplayMode GraphicMode = new DisplayMode(new Guid("CC06E344-6305-49be-BEDC-C9927325FB02"), Properties.Resources.DisplayModeGraphicMode);

        public bool Equals(DisplayMode other)
        {
            if (other == null) return false;
            return Identifier.Equals(other.Identifier);
        }

        public override bool Equals(object obj)
        {
            DisplayMode other = obj as DisplayMode;
            // A null object or one of another type compares unequal.
            return other != null && Equals(other);
        }

        public override int GetHashCode()
        {
            return Identifier.GetHashCode();
        }

        /// <summary>
        /// A Guid matching neither mode returns false with displayMode set to null.
        /// </summary>
        public static bool TryParse(Guid id, out DisplayMode displayMode)
        {
            if (id.Equals(TextMode.Identifier))
            {
                displayMode = TextMode;
                return true;
            }
            if (id.Equals(GraphicMode.Identifier))
            {
                displayMode = GraphicMode;
                return true;
            }
            displayMode = null;
            return false;
        }

        /// <summary>
        /// Text that is not a Guid fails the same way as an unknown Guid, so callers see a single
        /// failure path.
        /// </summary>
        public static bool TryParse(string displayModeLiteralValue, out DisplayMode displayMode)
        {
            if (Guid.TryParse(displayModeLiteralValue, out Guid identifier))
            {
                return TryParse(identifier, out displayMode);
            }
            displayMode = null!;
            return false;
        }

    }
}
