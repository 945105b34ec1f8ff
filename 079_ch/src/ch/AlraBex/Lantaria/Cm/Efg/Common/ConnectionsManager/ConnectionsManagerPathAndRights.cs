namespace Ch.Alrabex.Lantaria.CM.Efg.Common.ConnectionsManager
{
    using global::System;
}
