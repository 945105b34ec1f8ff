namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    #region
    using System;

    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Data.Modbus;
    using ch.AlraBex.Lantaria.Properties;
    #endregion

    /// <summary>
    /// The Modbus scalar component.
    /// </summary>
    internal class ModbusScalarComponent : ScalarComponent
    {
        /// <summary>
        /// The scalar guid.
        /// </summary>
        private static readonly Guid m_scalarGuid = new Guid("b996f070-0708-4638-b898-00b0ead99cb0");

        /// <summary>
        /// Initializes a new instance of the <see cref="ModbusScalarComponent"/> class.
        /// </summary>
        /// <param name="entity">
        /// The entity.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Argument exception.
        /// </exception>
        public ModbusScalarComponent(IStaticDataEntity entity)
            : base(entity, m_scalarGuid)
        {
            // The base constructor has already run by this point, so this check rejects a null
            // entity only after the base has been given it.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public override string Name
        {
            get
            {
                return Resources.ScalarComponent_Value;
            }
        }

        /// <summary>
        /// The get value.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        /// <returns>
        /// The <see cref="float"/>.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// Argument exception.
        /// </exception>
        public override float GetValue(ILantariaStaticDataItem item)
        {
            // Only Modbus data items carry a value this component can read; any other item type
            // throws ArgumentException.
            if (item is ModbusDataItem modbusItem)
            {
                return modbusItem.Value;
            }

            throw new ArgumentException(Resources.Exception_WrongDataItemTypeMessage, "item");
        }
    }
}
