namespace ch.AlraBex.Lantaria.Cm
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Linq;
    using global::System.Reflection;
    using global::Newtonsoft.Json;
    using global::Newtonsoft.Json.Serialization;
    using global::ProtoBuf.Meta;
}
