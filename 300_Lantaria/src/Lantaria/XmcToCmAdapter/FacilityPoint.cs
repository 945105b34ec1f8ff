/*
 * Holds an integer order number paired with an integer facility object identifier.
 */
namespace Lantaria.XmcToCmAdapter
{
    /// <summary>
    /// Being a struct, a default instance holds zero in both fields.
    /// </summary>
    internal struct FacilityPoint
    {
        public int OrderNumber;
        public int FacilityObjectId;
    }
}
