/*
 * Holds a code value together with its length, as a plain mutable struct.
 */
namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.Protection
{
    struct InflateCode
    {
        public int Value;
        public int Length;
    }

}
