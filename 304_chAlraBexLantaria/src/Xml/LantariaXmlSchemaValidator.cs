using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace ch.AlraBex.Lantaria.Xml
{
    /// <summary>
    /// Implements a XML validator to validate XDocuments against a <see cref="XmlSchema"/> defined in a XSD file.
    /// </summary>
    public class LantariaXmlSchemaValidator
    {

        private XmlReaderSettings m_readerSettings;
        private XmlSchemaSet m_schemas;
        private readonly List<ValidationEventArgs> m_validationResults = new List<ValidationEventArgs>();

        /// <summary>
        /// Gets or sets a value determining whether warnings are ignored. The default value is <b>true</b>.
        /// </summary>
        public bool IgnoreWarnings { get; set; }

        /// <summary>
        /// Gets a list of validation results.
        /// </summary>
        public ValidationEventArgs[] ValidationResults
        {
            get
            {
                return m_validationResults.ToArray();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantariaXmlSchemaValidator"/> class for the given 
        /// <see cref="XmlSchema"/> resource of the assembly.
        /// </summary>
        /// <param name="assemblySchemas">A list of pairs specifying the assembly and resource schema pairs.</param>
        /// <exception cref="ArgumentNullException">When an array of schemas is null.</exception>
        /// <exception cref="ArgumentNullException">When one of the schema streams is null.</exception>
        /// <exception cref="ArgumentException">When the schemas are wrong inside for example a wrong xml node.</exception>
        /// <exception cref="ArgumentException">When the schema file is not found in the assembly.</exception>
        /// <exception cref="ArgumentException">When the schema resource is a malformed image.</exception>
        public LantariaXmlSchemaValidator(IEnumerable<KeyValuePair<Assembly,string>> assemblySchemas)
        {
            Initialize(assemblySchemas);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantariaXmlSchemaValidator"/> class for the given xml schemas.
        /// </summary>
        /// <param name="schemas">The schema to validate against.</param>
        /// <exception cref="ArgumentNullException">When an array of schemas is null.</exception>
        /// <exception cref="ArgumentNullException">When one of the schema streams is null.</exception>
        /// <exception cref="ArgumentException">When the schemas are wrong inside for example a wrong xml node.</exception>
        public LantariaXmlSchemaValidator(IEnumerable<XmlSchema> schemas)
        {
            Initialize(schemas);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantariaXmlSchemaValidator"/> class for the given 
        /// <see cref="XmlSchema"/> resource of the assembly.
        /// </summary>
        /// <param name="assembly">The assembly the schema resource is contained. Note that the schema must be set to an embedded resource.</param>
        /// <param name="schema">The schema resource. It must be a valid xml schema markup and set as an embedded resource in the specified assembly.</param>
        /// <exception cref="ArgumentNullException">When the schema can not be found in the assembly.</exception>
        /// <exception cref="ArgumentException">When the schema resource is a malformed image.</exception>
        public LantariaXmlSchemaValidator(Assembly assembly, string schema)
            : this(new List<KeyValuePair<Assembly, string>>() { new KeyValuePair<Assembly, string>(assembly, schema) })
        {
        }

        /// <summary>
        /// Validate the XML against the XSD given in the ctor.
        /// </summary>
        /// <param name="document">Any xml document to validate against a schema.</param>
        /// <returns><b>true</b> when the document is valid.</returns>
        public bool Validate(XmlDocument document)
        {
            using (var reader = new XmlNodeReader(document))
            {
                return Validate(reader);
            }
        }

        /// <summary>
        /// Validates any XML file against the XSD given in the ctor.
        /// </summary>
        /// <param name="fileReader">Any xml file reader.</param>
        /// <returns><b>true</b> when the file is valid.</returns>
        public bool Validate(XmlReader fileReader)
        {
            // Results belong to the latest call only; each Validate clears the previous ones.
            m_validationResults.Clear();

            // The wrapping reader applies schema validation; reading to the end triggers every
            // event, and errors are collected through OnValidationError rather than thrown.
            var reader = XmlReader.Create(fileReader, m_readerSettings);
            while (reader.Read()) { }
            reader.Close();

            return m_validationResults.Count == 0;
        }

        /// <summary>
        /// Validation against the schemas defined in this validator.
        /// </summary>
        /// <param name="document">An XML document to be validated.</param>
        /// <returns><b>true</b> Whether the document is schema conform.</returns>
        public bool Validate(XDocument document)
        {
            m_validationResults.Clear();
            // The XDocument path uses the separate schema set, which holds the same schemas as the
            // reader settings.
            document.Validate(m_schemas, OnValidationError);
            return m_validationResults.Count == 0;
        }

        private void Initialize(IEnumerable<XmlSchema> schemas)
        {
            if (schemas == null)
            {
                throw new ArgumentNullException(nameof(schemas));
            }

            // Warnings are ignored by default; setting IgnoreWarnings to false afterwards makes
            // later warnings count as failures.
            IgnoreWarnings = true;
            m_readerSettings = new XmlReaderSettings
            {
                ValidationType = ValidationType.Schema,
                IgnoreComments = true,
                IgnoreWhitespace = true
            };

            m_schemas = new XmlSchemaSet();
            foreach (var schema in schemas)
            {
                // Every schema is added to both sets so the XmlReader and XDocument overloads
                // validate against the same schemas.
                m_readerSettings.Schemas.Add(schema);
                m_schemas.Add(schema);
            }

            m_readerSettings.ValidationEventHandler += OnValidationError;
        }

        private void Initialize(IEnumerable<Stream> schemaStreams)
        {
            if (schemaStreams == null)
            {
                throw new ArgumentNullException(nameof(schemaStreams));
            }

            try
            {
                // ToList forces all schemas to be read here, so an XmlSchemaException from any
                // stream is caught below.
                var schemas = schemaStreams
                    .Select(
                        schemaStream =>
                            XmlSchema.Read(XmlReader.Create(schemaStream, new XmlReaderSettings { IgnoreWhitespace = true }), null))
                    .ToList();

                Initialize(schemas);
            }
            catch (XmlSchemaException)
            {
                // The original exception is not kept as inner exception.
                throw new ArgumentException("The schema is malformed.");
            }
        }

        private void Initialize(IEnumerable<KeyValuePair<Assembly,string>> assemblySchemas)
        {
            if (assemblySchemas == null)
            {
                throw new ArgumentNullException(nameof(assemblySchemas));
            }

            var schemaStreams = new List<Stream>();

            foreach (var assemblySchema in assemblySchemas)
            {
                try
                {
                    // GetManifestResourceStream returns null for an unknown resource name; such a
                    // null is passed on to schema reading rather than raising the not-found case
                    // below.
                    schemaStreams.Add(assemblySchema.Key.GetManifestResourceStream(assemblySchema.Value));
                }
                catch (FileLoadException)
                {
                    throw new ArgumentException("The schema " + assemblySchema.Value + " was found but could not be loaded.", nameof(assemblySchemas));
                }
                catch (FileNotFoundException)
                {
                    throw new ArgumentException("The schema " + assemblySchema.Value + " was not found.", nameof(assemblySchemas));
                }
                catch (BadImageFormatException)
                {
                    throw new ArgumentException("Assembly " + assemblySchema.Key.FullName + " has a bad image format.", nameof(assemblySchemas));
                }
            }

            Initialize(schemaStreams);
        }

        private void OnValidationError(object sender, ValidationEventArgs args)
        {
            // Errors are always recorded; warnings only when IgnoreWarnings is false.
            if (args.Severity == XmlSeverityType.Error || !IgnoreWarnings)
            {
                m_validationResults.Add(args);
            }
        }
    }
}
