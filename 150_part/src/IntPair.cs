/*
 * Mutable value type holding two public integers, copied whenever assigned.
 */
using System.Collections.Concurrent;
using System.Linq.Expressions;

internal struct IntPair
{
    public int First;
    public int Second;
}
