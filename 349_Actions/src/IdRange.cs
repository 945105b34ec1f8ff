/*
 * Holds a pair of integer bounds, First and Last, as a mutable value type.
 */
using System.Data.SqlClient;
using System.Timers;
using Lantaria.Melnotec;
using RalvaNex.Common;

internal struct IdRange
{
    public int First;
    public int Last;
}
