/*
 * Groups two Node references under one type, with no logic of its own.
 */
namespace Lantaria.Melnotec
{
    sealed class Tree
    {
        internal Node Top;
        internal Node Bottom;
    }
}
