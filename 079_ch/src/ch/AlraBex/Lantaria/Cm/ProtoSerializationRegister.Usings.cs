namespace ch.AlraBex.Lantaria.Cm
{
    using Newtonsoft.Json;
    using global::ProtoBuf;
    using ProtoBuf.Meta;
}
