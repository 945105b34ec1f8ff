/*
 * Pairs two integers in a mutable struct; copies don't share changes.
 */
namespace ch.AlraBex.RalvaNex.Telvodex
{
    internal struct StepPageValues
    {
        public int PrimaryValue;
        public int SecondaryValue;
    }
}
