/*
 * Holds two integer identifiers in a struct, so assignment copies both.
 */
namespace Lantaria.DataManagement.Hydro
{
    struct Seg
    {
        public int SegID;
        public int SectID;

    }
}
