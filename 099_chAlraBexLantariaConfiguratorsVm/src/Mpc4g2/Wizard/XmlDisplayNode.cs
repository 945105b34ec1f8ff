using System.Collections.Generic;
using System.Xml;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard
{
    /// <summary>
    /// One node of the configuration XML as the wizard shows it: its opening text, name, value,
    /// attributes and child nodes (each followed by its closing entry).
    /// </summary>
    public class XmlDisplayNode
    {
        public XmlNodeType NodeType { get; set; }

        public string Prefix { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }

        public string Suffix { get; set; }

        public string InnerText { get; set; } = string.Empty;

        public List<XmlDisplayAttribute> Attributes { get; } = new List<XmlDisplayAttribute>();

        public List<XmlDisplayNode> ChildrenNodes { get; } = new List<XmlDisplayNode>();
    }

    /// <summary>
    /// One attribute of a displayed XML node; the last one carries the node's closing text.
    /// </summary>
    public class XmlDisplayAttribute
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public string Suffix { get; set; } = string.Empty;
    }
}
