/*
 * Groups two integers into one mutable value; assigning it copies both fields.
 */
namespace ZalsaNex.Opc
{
    #region Using
    #endregion
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
