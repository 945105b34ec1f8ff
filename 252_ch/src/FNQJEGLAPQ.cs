internal static class FNQJEGLAPQ
{
	internal static readonly string CLOCALCORE = global::StringTable.Get(1);

	internal static readonly string CNOILEOKNI = global::StringTable.Get(2);

	internal const string POST_PROCESSING_IDENTIFIER = "D9F02274-3950-46EA-9314-8A7C6FBF266B";

	internal static readonly string CNJNGNNEJE = global::StringTable.Get(3);

	internal static readonly string CLGPKLJGIK = global::StringTable.Get(4);

	internal static readonly string CKBODFADOD = global::StringTable.Get(5);
}
