/*
 * Exposes the float value of a scalar data item through the ScalarComponent API. It registers
 * under a fixed component GUID, a localized display name and the Scalar dimension.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.BasicMath;
using ch.AlraBex.Lantaria.Properties;
using System;

#nullable enable
namespace ch.AlraBex.Lantaria.Configuration.BasicMath
{
    internal class BasicMathScalarComponent : ScalarComponent
    {
        private static readonly Guid m_scalarGuid = new Guid("0A875054-C2CD-4c89-95C9-1B483BF4B41A");

        public override string Name => Properties.Resources.ScalarComponent_Value;

        public BasicMathScalarComponent(IStaticDataEntity entity)
            : base(entity, m_scalarGuid, ScalarComponentDimension.Scalar)
        {
            // The entity has already been passed to the base constructor by the time this null
            // check runs.
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }
        }

        /// <summary>
        /// Only a ScalarDataItem is accepted. Any other item type, including null, fails the
        /// pattern match and throws ArgumentException instead of yielding a default.
        /// </summary>
        public override float GetValue(ILantariaStaticDataItem item)
        {
            if (!(item is ScalarDataItem scalarItem))
            {
                throw new ArgumentException($"Argument not of expected type {nameof(ScalarDataItem)}",
                    nameof(item));
            }

            return scalarItem.Value;
        }
    }
}
