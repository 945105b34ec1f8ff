/*
 * Holds two integers as a mutable value type, so assignment copies both.
 */
namespace Lantaria.CombustionMonitoring.Common.Models.Clarifier.Entities;

internal struct IntegerPair
{
    public int First;

    public int Second;
}
