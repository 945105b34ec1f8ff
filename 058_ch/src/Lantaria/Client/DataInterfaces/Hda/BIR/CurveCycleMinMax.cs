/*
 * Holds two integer bounds, Min and Max, as a mutable value type.
 */
namespace Lantaria.Client.DataInterfaces.Hda.BIR
{
    internal struct CurveCycleMinMax
    {
        public int Min;

        public int Max;
    }
}
