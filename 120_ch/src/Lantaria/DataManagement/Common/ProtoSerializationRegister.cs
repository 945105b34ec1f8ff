/*
 * Lets protobuf-net serialize values typed as the time range options base or the job options
 * interface by registering each concrete class as a subtype on the default runtime model.
 */
namespace ch.AlraBex.Lantaria.DataManagement.Common
{
    using Lantaria.Common.Configuration;
    using Lantaria.DataManagement.Common.Backup;
    using Lantaria.DataManagement.Common.Copy;
    using Lantaria.DataManagement.Common.Purge;

    using ProtoBuf.Meta;


    /// <summary>
    /// Registers all ProtoTypes
    /// </summary>
    public static class ProtoSerializationRegister
    {
        public static void RegisterSubTypes()
        {
            // Tags count up from 180000 in call order, so reordering or inserting registrations
            // changes the tags of existing subtypes.
            var i = 180000;

            RuntimeTypeModel.Default[typeof(TimeRangeOptionsBase)].AddSubType(i++, typeof(TimeRangeOptions));

            RuntimeTypeModel.Default[typeof(IDataManagementJobOptions)].AddSubType(
                i++,
                typeof(CopyDataManagementJobOptions));
            RuntimeTypeModel.Default[typeof(IDataManagementJobOptions)].AddSubType(
                i++,
                typeof(PurgeDataManagementJobOptions));
            RuntimeTypeModel.Default[typeof(IDataManagementJobOptions)].AddSubType(
                i++,
                typeof(BackupDataManagementJobOptions));
        }
    }
}
