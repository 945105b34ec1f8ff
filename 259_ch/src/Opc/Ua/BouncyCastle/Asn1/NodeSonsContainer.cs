namespace Opc.Ua.BouncyCastle.Asn1
{
	/// <summary>
	/// Holds two node references, leftE and rightE, with no logic of its own.
	/// </summary>
	internal sealed class NodeSonsContainer
	{
		internal NodeEnumerator leftE;

		internal NodeEnumerator rightE;
	}
}
