namespace ch.AlraBex.Lantaria
{
    using ProtoBuf.Meta;

    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Model;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ch.AlraBex.Lantaria.Data.DurationCounters;

    public static class ProtoSerializationRegister
    {
        public static void RegisterSubTypes()
        {
            // Field numbers start at 70000 and rise by one per registration; changing the start or
            // the order renumbers the subtypes and breaks reading data written with the old
            // numbers.
            int s_GenericSerializationOffset = 70000;
            // Each call links a type to its direct base, so the chain runs LantariaDataItem,
            // DurationCountersDataItem, static item, scalar item; a subtype must be added under
            // its immediate parent.
            RuntimeTypeModel.Default[typeof(LantariaDataItem)]
                .AddSubType(s_GenericSerializationOffset++, typeof(DurationCountersDataItem));
            RuntimeTypeModel.Default[typeof(DurationCountersDataItem)]
                .AddSubType(s_GenericSerializationOffset++, typeof(DurationCountersStaticDataItem));
            RuntimeTypeModel.Default[typeof(DurationCountersStaticDataItem)]
                .AddSubType(s_GenericSerializationOffset++, typeof(DurationCountersScalarDataItem));
        }
    }
}
