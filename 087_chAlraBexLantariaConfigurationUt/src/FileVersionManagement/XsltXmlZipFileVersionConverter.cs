/*
 * Converts the XML document of a versioned zip file by applying an XSLT stylesheet that is stored
 * as a resource path inside an assembly. The zip name, the from and to versions and the assembly
 * go to the base class. This class only keeps the sheet path and replaces the Convert step with
 * the transformation.
 */
using System;
using System.Reflection;
using System.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;
using ch.AlraBex.Lantaria.FileVersionManagement;

namespace ch.AlraBex.Lantaria.Configuration.Utils.FileVersionManagement;

public class XsltXmlZipFileVersionConverter : XmlZipFileVersionConverter
{
    private readonly string _sheetFileNameAssemblyPath;

    public XsltXmlZipFileVersionConverter(string zipFileName, Version versionFrom, Version versionTo, Assembly executingAssembly, string sheetFileNameAssemblyPath) :
        base(zipFileName, versionFrom, versionTo, executingAssembly)
    {
        _sheetFileNameAssemblyPath = sheetFileNameAssemblyPath;
    }

    protected override void Convert(XmlDocument document)
    {
        // The stylesheet is looked up in ExecutingAssembly, which is the assembly given to the
        // base constructor, at the path stored when the object was built.
        LantariaSerializationVersionConversions.ApplyXslTransformation(document, ExecutingAssembly, _sheetFileNameAssemblyPath);
    }
}
