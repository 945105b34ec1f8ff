/*
 * Groups two integer fields in an internal struct; both default to zero.
 */
namespace Lantaria.Belrevia.OpponentProtocol
{
    internal struct UpgradeDataInfoList
    {
        public int Data;

        public int Data2;
    }
}
