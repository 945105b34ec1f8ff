using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Modbus;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    /// <summary>
    /// Represents a Modbus Scalar Values Component 
    /// </summary>
    internal class ModbusScalarComponent : ScalarComponent
    {
        #region Fields
        /// <summary>
        /// Fixed identifier of this scalar component; changing it breaks the link to data already
        /// stored under it.
        /// </summary>
        private static readonly Guid m_scalarGuid = new Guid("49B97CFA-00C4-4e32-A5B7-DB6CC0A1E988");
        #endregion Fields

        /// <summary>
        /// Gets the name of the component
        /// </summary>
        public override string Name
        {
            get
            {
                return ch.AlraBex.Lantaria.Properties.Resources.ScalarComponent_Value;
            }
        }

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="ModbusScalarComponent"/> class
        /// </summary>
        public ModbusScalarComponent(IStaticDataEntity entity)
            : base(entity, m_scalarGuid, ScalarComponentDimension.Scalar)
        {
            // Runs after the base constructor has already received the entity, so the check
            // applies to this component only.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
        }


        #endregion

        #region Public Methods.
        /// <summary>
        /// Returns the scalar Value from the specified item
        /// </summary>
        /// <param name="item">The Item to get the scalar value from</param>
        /// <returns>The scalar Value</returns>
        public override Single GetValue(ILantariaStaticDataItem item)
        {
            var modbusItem = item as ModbusDataItem;
            //Punkt überprüfen.
            if (!(item is ModbusDataItem))
            {
                // Any item other than a ModbusDataItem is rejected, which also covers a null item.
                throw new ArgumentException("Difference between expectation and actual item. ", "currentItem");
            }
            return modbusItem.Value;
        }
        #endregion




    }
}
