/*
 * Registers, at assembly initialization, one shared factory that builds min/max/first reducers for
 * CSV transferable packages. The factory's IsApplicable needs both the min/max/first descriptor
 * type and the OPC data content identifier, while Create checks only the descriptor type.
 * ResourceStrings loads every string from an embedded resource stream into a dictionary the first
 * time one is requested.
 */
using System.IO;
#nullable enable annotations
internal class OpcReducerAssemblyInitializer : ch.AlraBex.Lantaria.Initialization.IAssemblyInitializer
{
public void InitializeAssembly()
{
        ch.AlraBex.Lantaria.DataManagement.CsvTransferablePackageReducerProvider.RegisterCsvTransferablePackageReducerFactory(OpcCsvTransferablePackageReducerFactory.Instance);
}
}
internal sealed class OpcCsvTransferablePackageReducerFactory : ch.AlraBex.Lantaria.DataManagement.ICsvTransferablePackageReducerFactory
{
private OpcCsvTransferablePackageReducerFactory()
{
}

public ch.AlraBex.Lantaria.DataManagement.ICsvTransferablePackageReducer Create(ch.AlraBex.Lantaria.DataManagement.Common.DataReduction.IDataReductionDescriptor reductionDescriptor, ch.AlraBex.Lantaria.DataRepository.DataRepositoryContentIdentifier contentIdentifier)
{
    // Any other descriptor type makes Create return null.
    if (reductionDescriptor.Type == ch.AlraBex.Lantaria.DataManagement.MinMaxFirstDataReductionDescriptor.TypeIdentifier)
    {
        var dataExtractor = new ch.AlraBex.Lantaria.DataManagement.ScalarCsvTransferablePackageDataExtractor(3, 0, 2, 1);
        return new ch.AlraBex.Lantaria.DataManagement.StaticDataCsvTransferablePackageMinMaxFirstDataReducer(contentIdentifier, reductionDescriptor as ch.AlraBex.Lantaria.DataManagement.MinMaxFirstDataReductionDescriptor, dataExtractor);
    }
    return null;
}

public bool IsApplicable(ch.AlraBex.Lantaria.DataManagement.Common.DataReduction.IDataReductionDescriptor reductionDescriptor, ch.AlraBex.Lantaria.DataRepository.DataRepositoryContentIdentifier contentIdentifier)
{
    // This is stricter than Create, because the content identifier must also equal the OPC data
    // identifier.
    return reductionDescriptor.Type == ch.AlraBex.Lantaria.DataManagement.MinMaxFirstDataReductionDescriptor.TypeIdentifier && contentIdentifier.Equals(ch.AlraBex.Lantaria.DataRepository.Opc.OpcDataRepositoryContentIdentifierProvider.OpcDataDataRepositoryContentIdentifier);
}

/// <summary>
/// The private constructor and this property give the single instance that the initializer
/// registers.
/// </summary>
public static OpcCsvTransferablePackageReducerFactory Instance { get; } = new OpcCsvTransferablePackageReducerFactory();
}
internal sealed class ResourceStrings
{
private delegate string NameDecoder(int key);

private sealed class StringTable
{
private static readonly ResourceStrings.NameDecoder Decoder;
public static readonly ResourceStrings.StringTable Instance;
private System.Collections.Generic.Dictionary<int, string> strings;
/// <summary>
/// Decoder must be assigned before Instance is built, because the constructor calls Decoder to get
/// the resource name.
/// </summary>
static StringTable() { Decoder = ResourceStrings.DecodeName; Instance = new StringTable(); }
private StringTable()
{
    var stream = HiddenResourceStream.Open(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(Decoder(0)));
    var endPosition = stream.Length;
    var br = new BinaryReader(stream);
    strings = new System.Collections.Generic.Dictionary<int, string>();
    while (stream.Position < endPosition)
    {
        // Addition binds tighter than XOR, so the key is (position + 59) ^ 36644, taken at the
        // string's start. Each ReadString moves the position forward, so keys differ and Add does
        // not throw on a duplicate.
        strings.Add(unchecked((int)stream.Position + 59 ^ 36644), br.ReadString());
    }
}

public string Get(int key)
{
    // An unknown key makes the indexer throw KeyNotFoundException.
    return strings[key];
}
}

public static string GetString(int key)
{
    return StringTable.Instance.Get(key);
}

public static string DecodeName(int key)
{
    char[] chars = "É÷×ê".ToCharArray();
    int index = chars.Length;
    // Each character is XORed with 157 and the key, from the last index to the first.
    while ((index -= 1) >= 0)
    {
        chars[index] = (char)(chars[index] ^ 157 ^ key);
    }
    return new string(chars);
}
}
