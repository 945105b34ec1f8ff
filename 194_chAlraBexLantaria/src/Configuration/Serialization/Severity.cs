/*
 * Three severity levels; Undefined comes first, so it has the value zero and is the enum's
 * default.
 */
namespace ch.AlraBex.Lantaria.Configuration.Serialization
{
    public enum Severity
    {
        Undefined,
        Error,  
        Warning
    }
}
