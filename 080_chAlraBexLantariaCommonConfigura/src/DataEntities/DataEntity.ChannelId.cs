namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities
{
    public abstract partial class DataEntity
    {
        public virtual ushort ChannelId => 0;
    }
}
