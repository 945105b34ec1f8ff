namespace Ch.Alrabex.Lantaria.CM.Efg.Common.ConnectionsManager
{
    using Ch.AlraBex.LANTARIA.Common.Configuration;
    using ch.AlraBex.Lantaria.Configuration.CommonSections;
    using ch.AlraBex.Lantaria.Diagnostics;
    using global::System;
}
