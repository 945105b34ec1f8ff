namespace Opc.Ua.BouncyCastle.Asn1
{
	/// <summary>
	/// Plain node holder with a left and a right link; the class itself holds no traversal logic.
	/// </summary>
	internal sealed class NodeEnumerator
	{
		internal bool isOver;

		internal ushort cId;

		internal NodeEnumerator left;

		internal NodeEnumerator right;
	}
}
