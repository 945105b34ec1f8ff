/*
 * Power consumption status levels, with Undefined as the default zero value.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption
{
    public enum PowerStatus
    {
        Undefined,

        Ok,

        Limit,

        Overload
    }
}
