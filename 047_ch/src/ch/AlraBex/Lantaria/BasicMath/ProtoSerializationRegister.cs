/*
 * Extends protobuf-net's default runtime model with this package's inheritance chains, so derived
 * data entity, processing block, component, data item and variable objects can be written and read
 * through their base types. Every link takes the next field number from one counter.
 */
using ProtoBuf;
using ProtoBuf.Meta;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.BasicMath;
using ch.AlraBex.Lantaria.Data.BasicMath;

namespace ch.AlraBex.Lantaria.BasicMath
{
    /// <summary>
    /// Class that instructs protobuf-net how to serialize and deserialize the classes in the sub hierarchy
    /// </summary>
    public static class ProtoSerializationRegister
    {
        #region Methods

        #region Public Methods

        public static void RegisterSubTypes()
        {
            // Sub-type numbers are stored in the serialized data, so each link's number depends on
            // its position here: DataEntity gets 50000, ScalarDataEntity 50002, VectorVariable
            // 50009. Reordering, inserting or removing a line shifts every later number and breaks
            // reading of data written before.
            int subtypeIndex = 50000;

            //DataEntities
            RuntimeTypeModel.Default[typeof(Common.Configuration.DataEntities.DataEntity)].AddSubType(subtypeIndex++, typeof(Configuration.BasicMath.DataEntity));

            // The chain is built link by link, so a ScalarDataEntity is written as nested sub-type
            // fields 50000, 50001 and 50002 under the common DataEntity.
            RuntimeTypeModel.Default[typeof(Configuration.BasicMath.DataEntity)].AddSubType(subtypeIndex++, typeof(StaticDataEntity));
            RuntimeTypeModel.Default[typeof(StaticDataEntity)].AddSubType(subtypeIndex++, typeof(ScalarDataEntity));

            //ProcessingBlock
            RuntimeTypeModel.Default[typeof(ServerProcessingBlock)].AddSubType(subtypeIndex++, typeof(Configuration.BasicMath.ProcessingBlock));

            RuntimeTypeModel.Default[typeof(ScalarComponent)].AddSubType(subtypeIndex++, typeof(BasicMathScalarComponent));

            //Items
            RuntimeTypeModel.Default[typeof(LantariaDataItem)].AddSubType(subtypeIndex++, typeof(DataItem));

            RuntimeTypeModel.Default[typeof(DataItem)].AddSubType(subtypeIndex++, typeof(StaticDataItem));
            RuntimeTypeModel.Default[typeof(StaticDataItem)].AddSubType(subtypeIndex++, typeof(ScalarDataItem));

            RuntimeTypeModel.Default[typeof(StaticVariable)].AddSubType(subtypeIndex++, typeof(ScalarVariable));

            // VectorVariable hangs under ScalarVariable, so it is serialized through
            // StaticVariable with field 50008, then 50009.
            RuntimeTypeModel.Default[typeof(ScalarVariable)].AddSubType(subtypeIndex++, typeof(VectorVariable));
        }
        #endregion
        #endregion 
    }
}
