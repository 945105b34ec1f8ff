/*
 * Groups two integer coordinates into one mutable value type, copied on assignment.
 */
namespace Lantaria.Services.Common
{
    internal struct Position
    {
        public int X;

        public int Y;
    }
}
