/*
 * Manages mimic documents: it turns a document area's designer layout, component groups and
 * document properties into XML and back, and routes messages from the mimic message loop to the
 * right handlers. A single instance is created on first use. It loads the tool descriptors,
 * creates one descriptor for each context-menu descriptor class in this assembly, and subscribes
 * to the message loop. Each batch of added messages is dispatched by type and then removed from
 * the loop. Loading reads the layout first, then rebuilds groups, memberships and properties,
 * matching components and groups by their numeric ids.
 */
namespace ch.AlraBex.Lantaria.Client.Mimic
{
 using System;
 using System.Collections.Generic;
 using System.Collections.Specialized;
 using System.ComponentModel;
 using System.Diagnostics;
 using System.Drawing;
 using System.IO;
 using System.Linq;
 using System.Reflection;
 using System.Windows.Forms;
 using System.Xml;
 
 using Client.Mimic.Common.Base;
 using Client.Mimic.Common.Interfaces;
 using Client.Mimic.Common.Interfaces.Descriptors;
 using Client.Mimic.Common.Messaging;
 using Client.Mimic.Common.Properties;
 using Client.Mimic.Controls.ValueIndicator;
 using Client.Mimic.Core;
 using Client.Mimic.Navigation;
 using Client.Mimic.Properties;
 using Forms;
 using Lantaria;
 
 public class MimicDocumentManager : IDisposable
 {
  private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(MimicDocumentManager));
 
  /// <summary>
  /// Set once by the Instance getter and never reset here; Dispose does not clear it.
  /// </summary>
  private static MimicDocumentManager _instance;
 
  private List<IMimicToolDescriptor> _availableTools;
  /// <summary>
  /// Static, so it is shared by every instance; it is filled by DiscoverAvailableContextMenus and
  /// created lazily through ContextMenuDescriptors.
  /// </summary>
  private static List<IMimicContextMenuDescriptor> m_contextMenuDescriptors;
  /// <summary>
  /// Caches one handler per descriptor: a handler is created the first time its menu is shown and
  /// reused afterwards; Dispose disposes the handlers and empties the cache.
  /// </summary>
  private static Dictionary<IMimicContextMenuDescriptor, IMimicContextMenuHandler> m_contextMenus;
 
 
  /// <summary>
  /// These names are used by both the writer and the reader, and ControlId and GroupId serve as
  /// attribute names; renaming any of them stops files written earlier from loading.
  /// </summary>
  private const String XMLELEMENT_ROOT                    = "Configuration";
  private const String XMLELEMENT_LORMENIX                 = "Lormenix";
  private const String XMLELEMENT_GROUPS                  = "Groups";
  private const String XMLELEMENT_GROUPSMEMBERSHIP        = "GroupsMembership";
  private const String XMLELEMENT_DOCUMENTPROPERTIES      = "DocumentProperties";
  private const String XMLELEMENT_UPDATERATEVALUE         = "UpdateRateValue";
  private const String XMLELEMENT_UPDATERATEUNIT          = "UpdateRateUnit";
  private const String XMLELEMENT_TIMEOUTUNIT             = "TimeoutUnit";
  private const String XMLELEMENT_TIMEOUTVALUE            = "TimeoutValue";
  private const String XMLELEMENT_BACKCOLOR               = "BackColor";
  private const String XMLELEMENT_GROUPMEMBERSHIP         = "GroupMembership";
  private const String XMLELEMENT_CONTROLID               = "ControlId";
  private const String XMLELEMENT_GROUP                   = "Group";
  private const String XMLELEMENT_GROUPID                 = "GroupId";
 
  /// <summary>
  /// Returns the singleton instance of the MimicDocumentManager.
  /// </summary>
  public static MimicDocumentManager Instance
  {
   get
   {
    if (_instance == null)
    {
     _instance = new MimicDocumentManager();
    }
 
    return _instance;
   }
  }
 
  public IUiControlSelector UiControlSelector { get; set; }
 
  /// <summary>
  /// The available tools.
  /// </summary>
  public List<IMimicToolDescriptor> AvailableTools
  {
   get => _availableTools;
    set => _availableTools = value;
  }
  /// <summary>
  /// Descriptors are discovered before the message-loop subscription, so a context-menu message can
  /// never arrive before its descriptor is known.
  /// </summary>
  private MimicDocumentManager()
  {
   this.DiscoverAvailableTools();
   DiscoverAvailableContextMenus();
   MimicMessageLoop.Instance.MessageLoopChanged += this.MessageLoopChanged;
  }
  /// <summary>
  /// Links both sides of the relation, and each side is added only if missing, so calling this
  /// twice for the same pair leaves one entry on each side. A null Groups list is replaced by an
  /// empty one first, which SerializeMembership later depends on.
  /// </summary>
  public void AddComponentToGroup(IMimicComponent component, IMimicGroup group)
  {
   if (component.Groups == null)
   {
    component.Groups = new List<IMimicGroup>();
   }
 
   if (!group.Members.Contains(component))
   {
    group.AddMember(component);
   }
 
   if (!component.Groups.Contains(group))
   {
    component.Groups.Add(group);
   }
  }
 
  /// <summary>
  /// The reverse of AddComponentToGroup: each side is removed only if present, so removing a pair
  /// that is not linked does nothing.
  /// </summary>
  public void RemoveComponentFromGroup(IMimicComponent component, IMimicGroup group)
  {
   if (group.Members.Contains(component))
   {
    group.RemoveMember(component);
   }
 
   if (component.Groups.Contains(group))
   {
    component.Groups.Remove(group);
   }
  }
 
  /// <summary>
  /// Handlers that do not implement IDisposable are only dropped from the cache. An exception is
  /// logged and not rethrown, so the cache may be left uncleared.
  /// </summary>
  public void Dispose()
  {
   if (ContextMenus != null)
   {
    try
    {
     foreach (var menu in ContextMenus.Values.OfType<IDisposable>())
     {
      menu.Dispose();
     }
     ContextMenus.Clear();
    }
    catch (Exception ex)
    {
     _logger.Error(ex, "Failed disposing context menus");
    }
   }
  }
 
  private void DiscoverAvailableTools()
  {
   // Tool descriptors are loaded from the bin folder and all of its subfolders.
   _availableTools = ComponentLoader.LoadComponents<IMimicToolDescriptor>(LantariaEnvironment.DLL_FILTER_MIMIC, SearchOption.AllDirectories);
  }
 
  /// <summary>
  /// Walks up the Parent chain recursively and returns the first MimicDocumentArea, which may be
  /// the control itself. It returns null when the chain ends without one.
  /// </summary>
  private static MimicDocumentArea FindRootDocument(Control control)
  {
   if (control is MimicDocumentArea documentArea)
   {
    return documentArea;
   }
   else if (control.Parent != null)
   {
    return FindRootDocument(control.Parent);
   }
   return null;
  }
 
  /// <summary>
  /// Scans only the executing assembly. Each concrete class that implements the descriptor
  /// interface is created with Activator.CreateInstance, which needs a public parameterless
  /// constructor.
  /// </summary>
  private static void DiscoverAvailableContextMenus()
  {
   Type[] availableTypes = Assembly.GetExecutingAssembly().GetTypes();
 
   foreach (Type type in availableTypes)
   {
    if (typeof(IMimicContextMenuDescriptor).IsAssignableFrom(type) && type.IsClass && !type.IsAbstract)
    {
     IMimicContextMenuDescriptor descriptor = (IMimicContextMenuDescriptor)Activator.CreateInstance(type);
     // Contains uses the descriptor's Equals, so a type whose Equals is not overridden is added
     // again for every new instance.
     if (!ContextMenuDescriptors.Contains(descriptor))
     {
      ContextMenuDescriptors.Add(descriptor);
     }
    }
   }
  }
 
  private static List<IMimicContextMenuDescriptor> ContextMenuDescriptors
  {
   get
   {
    if (m_contextMenuDescriptors == null)
    {
     m_contextMenuDescriptors = new List<IMimicContextMenuDescriptor>();
    }
 
    return m_contextMenuDescriptors;
   }
  }
 
  private static Dictionary<IMimicContextMenuDescriptor, IMimicContextMenuHandler> ContextMenus
  {
   get
   {
    if (m_contextMenus == null)
    {
     m_contextMenus = new Dictionary<IMimicContextMenuDescriptor, IMimicContextMenuHandler>();
    }
 
    return m_contextMenus;
   }
  }
 
  /// <summary>
  /// Only Add notifications are handled; any other action falls through untouched. Every message in
  /// the batch is removed once it has been dispatched.
  /// </summary>
  internal void MessageLoopChanged(object sender, NotifyCollectionChangedEventArgs e)
  {
   if (e.Action == NotifyCollectionChangedAction.Add)
   {
    foreach (MimicMessage message in e.NewItems.Cast<MimicMessage>())
    {
     // The sender must be a Control, because the cast would otherwise throw. Its document area
     // decides whether the message is acted on.
     MimicDocumentArea documentArea = FindRootDocument((Control)message.Sender);
     // While the designer is active, the whole batch is dropped without dispatching, including
     // messages before this one that were not yet handled.
     if (documentArea.Designer.Active)
     {
      MimicMessageLoop.Instance.RemoveMessages(e.NewItems.Cast<MimicMessage>().ToList());
      return;
     }
 
     if (message is MimicNavigationMessage navigationMessage)
     {
      ProcessNavigationMessage(navigationMessage);
     }
     else if (message is MimicShowContextMenuMessage contextMenuMessage)
     {
      ProcessShowContextMenuMessage(contextMenuMessage, documentArea);
     }
     else if (message is MimicSelectDimensionMessage dimensionMessage)
     {
      ProcessSelectDimensionMessage(dimensionMessage);
     }
     else if (message is MimicSelectVariableMessage variableMessage)
     {
      ProcessSelectVariableMessage(variableMessage);
     }
     else if (message is MimicTimeoutMessage timeoutMessage)
     {
      ProcessTimeoutMessage(timeoutMessage);
     }
     else if (message is MimicSelectValueTypeMessage valueTypeMessage)
     {
      ProcessSelectValueTypeMessage(valueTypeMessage);
     }
    }
    // Messages whose type matches no branch are removed as well.
    MimicMessageLoop.Instance.RemoveMessages(e.NewItems.Cast<MimicMessage>().ToList());
   }
  }
 
  /// <summary>
  /// Only value indicators in the sender's first group are notified; other members and any further
  /// groups are skipped. A sender with no groups notifies nobody.
  /// </summary>
  private static void ProcessTimeoutMessage(MimicMessage message)
  {
   IMimicGroup firstgroup = message.Sender.Groups.FirstOrDefault();
   if (firstgroup != null)
   {
    foreach (MimicValueIndicator item in firstgroup.Members.OfType<MimicValueIndicator>())
    {
     item.NotifyTimeout(message.Sender);
    }
   }
  }
 
  /// <summary>
  /// Uses the same rule: the change reaches only value indicators in the sender's first group.
  /// </summary>
  private static void ProcessSelectDimensionMessage(MimicSelectDimensionMessage message)
  {
   IMimicGroup firstgroup = message.Sender.Groups.FirstOrDefault();
   if (firstgroup != null)
   {
    foreach (MimicValueIndicator item in firstgroup.Members.OfType<MimicValueIndicator>())
    {
     item.SelectedDimensionChanged(message);
    }
   }
  }
  /// <summary>
  /// Each indicator receives the analysis parameters provider from the core manager together with
  /// the message.
  /// </summary>
  private void ProcessSelectValueTypeMessage(MimicSelectValueTypeMessage message)
  {
   IMimicGroup firstgroup = message.Sender.Groups.FirstOrDefault();
   if (firstgroup != null)
   {
    foreach (MimicValueIndicator item in firstgroup.Members.OfType<MimicValueIndicator>())
    {
     item.SelectedValueTypeChanged(message, MimicCoreManager.Instance.AnalysisParametersProvider);
    }
   }
  }
 
  /// <summary>
  /// Follows the same first-group rule as the other selection handlers and passes the shared
  /// analysis parameters provider.
  /// </summary>
  private static void ProcessSelectVariableMessage(MimicSelectVariableMessage message)
  {
   IMimicGroup firstgroup = message.Sender.Groups.FirstOrDefault();
   if (firstgroup != null)
   {
    foreach (MimicValueIndicator item in firstgroup.Members.OfType<MimicValueIndicator>())
    {
     item.SelectedVariableChanged(message, MimicCoreManager.Instance.AnalysisParametersProvider);
    }
   }
  }
 
  private static void ProcessShowContextMenuMessage(MimicShowContextMenuMessage message, MimicDocumentArea area)
  {
   Type componentType = message.Sender.GetType();
 
   // The component type must match exactly, so a subclass of a descriptor's ComponentType finds no
   // menu. The menu type must match as well, and the first descriptor that matches wins.
   IMimicContextMenuDescriptor contextMenuDescriptor = ContextMenuDescriptors.FirstOrDefault(descriptor => componentType == descriptor.ComponentType && descriptor.ContextMenuType == message.ContextMenuType);
   if (contextMenuDescriptor != null)
   {
    IMimicContextMenuHandler menuHandler;
    if (!ContextMenus.ContainsKey(contextMenuDescriptor))
    {
     // If the created object is not an IMimicContextMenuHandler, nothing is cached, no menu is
     // shown, and creation is tried again on the next message.
     menuHandler = Activator.CreateInstance(contextMenuDescriptor.ContextMenuHandlerType) as IMimicContextMenuHandler;
     if (menuHandler != null)
     {
      ContextMenus.Add(contextMenuDescriptor, menuHandler);
     }
    }
    else
    {
     menuHandler = ContextMenus[contextMenuDescriptor];
    }
 
    menuHandler?.ShowContextMenu(message.Sender, message.Location, area);
   }
  }
 
  private void ProcessNavigationMessage(MimicNavigationMessage message)
  {
   switch (message.Target.TargetType)
   {
    // An internal document is opened by asking the UI control selector to select its configuration
    // id. If the selector reports false, a warning is shown.
    case MimicNavigationTargetType.Document :
    {
     MimicDocumentNavigationTarget documentTarget = (MimicDocumentNavigationTarget)message.Target;
     // UiControlSelector is not set in this class; it must be assigned before any document
     // navigation arrives.
     if (!UiControlSelector.SelectControl(documentTarget.MimicConfigurationId))
     {
      LantariaMessageBox.ShowWarning(Resources.MimicDocumentManagerProcessNavigationMessageDocumentCannotBeOpened);
     }
     break;
    }
    case MimicNavigationTargetType.ExternalDocument :
    {
     MimicExternalFileNavigationTarget documentTarget = (MimicExternalFileNavigationTarget)message.Target;
     try
     {
      // Disposing the Process object only releases this handle; the program that was started keeps
      // running. Any failure to start is reported with an error box.
      using (Process process = new Process())
      {
       process.StartInfo.FileName = documentTarget.FullFilePath;
       process.Start();
      }
     }
     catch (Exception)
     {
      LantariaMessageBox.ShowError(Resources.FailedToOpenFileFromMimic);
     }
     break;
    }
    default :
    {
     // Any other target type is rejected with an exception.
     throw new ArgumentOutOfRangeException();
    }
   }
  }
 
  /// <summary>
  /// Restores a document from the XML written by GetXmlSerializedConfiguration. Malformed XML makes
  /// LoadXml throw, because it is not caught here. A missing Configuration element shows an error
  /// and changes nothing.
  /// </summary>
  public void SetXmlSerializedConfiguration(String mimicXml, MimicDocumentArea documentArea)
  {
   // load xml document
   XmlDocument doc = new XmlDocument();
   doc.LoadXml(mimicXml);
 
   // find document node
   XmlNode configNode = doc.SelectSingleNode($"//{XMLELEMENT_ROOT}");
   if (configNode == null)
   {
    _logger.Error("InvalidMimicConfigurationException: Missing root element '{0}': {1}", mimicXml);
    LantariaMessageBox.ShowError(Resources.FailedToOpenFileFromMimic);
    return;
   }
 
   // IsLoading is true only while the layout is applied; the finally block resets it on success
   // and on failure.
   documentArea.IsLoading = true;
 
   try
   {
    // The Configuration element's whole inner XML is handed to the designer.
    documentArea.Designer.LayoutXML = configNode.InnerXml;
   }
   catch (Exception exception)
   {
    _logger.Error(exception);
    LantariaMessageBox.ShowUnhandledError(Resources.FailedToOpenFileFromMimic, exception);
    return;
   }
   finally
   {
    documentArea.IsLoading = false;
   }
 
   // The designer is switched on only to enumerate the components, and its previous state is
   // restored before they are bound.
   bool active = documentArea.Designer.Active;
   documentArea.Designer.Active = true;
 
   // deserialize control components
   IEnumerable<IComponent> components = documentArea.GetComponents();
   // Maps component id to control so that membership entries can be resolved. A duplicate id makes
   // Dictionary.Add throw.
   IDictionary<long, Control> controlMap = new Dictionary<long, Control>();
 
   documentArea.Designer.Active = active;
 
   foreach (IComponent component in components)
   {
    documentArea.TryBindComponent(component, components);
 
    if (component is IMimicComponent mimicComponent)
    {
     controlMap.Add(mimicComponent.Id, (Control)mimicComponent);
    }
   }
 
   XmlNodeList groupsNodes = doc.SelectNodes($"//{XMLELEMENT_ROOT}/{XMLELEMENT_GROUPS}/{XMLELEMENT_GROUP}");
   IDictionary<long, IMimicGroup> groupMap = new Dictionary<long, IMimicGroup>();
   // The document area serves as the root group: the top-level Group elements resolve to it, and
   // only nested elements create new groups.
   DeserializeGroups(groupsNodes, documentArea, groupMap, true);
 
   XmlNodeList groupmembershipNodes = doc.SelectNodes($"//{XMLELEMENT_ROOT}/{XMLELEMENT_GROUPSMEMBERSHIP}/{XMLELEMENT_GROUPMEMBERSHIP}");
   // Memberships must be read after the groups, because they look up group ids in groupMap.
   DeserializeMembership(groupmembershipNodes, groupMap, controlMap);
 
   // find document properties node
   XmlNode documentPropertiesNode = doc.SelectSingleNode($"//{XMLELEMENT_ROOT}/{XMLELEMENT_DOCUMENTPROPERTIES}");
   // By this point the groups and memberships are already applied, so a missing properties node
   // leaves them in place and keeps the current properties.
   if (documentPropertiesNode == null)
   {
    _logger.Error("InvalidMimicConfigurationException: Missing node '{0}': {1}", mimicXml);
    LantariaMessageBox.ShowError(Resources.FailedToOpenFileFromMimic);
    return;
   }
 
   DeserializeDocumentProperties(documentPropertiesNode, documentArea);
  }
 
  /// <summary>
  /// Produces the Configuration XML with the Lormenix, Groups, GroupsMembership and
  /// DocumentProperties children, in that order. The designer is activated and given this area as
  /// its form while the layout and components are read.
  /// </summary>
  public String GetXmlSerializedConfiguration(MimicDocumentArea documentArea)
  {
   bool active = documentArea.Designer.Active;
   documentArea.Designer.Active = true;
   documentArea.Designer.DesignedForm = documentArea;
   IEnumerable<IComponent> components = documentArea.GetComponents();
 
   // Disconnect all connected controls
   foreach (IComponent component in documentArea.GetComponents())
   {
    // Each component is prepared against the full component list before the layout is read, so the
    // captured layout reflects the prepared state.
    documentArea.TryPrepareForSerialization(component, components);
   }
 
   // create new mimic polishedUIXml
   XmlDocument doc = new XmlDocument();
   XmlElement configurationElement = doc.CreateElement(XMLELEMENT_ROOT);
   doc.AppendChild(configurationElement);
 
   XmlElement doEle = doc.CreateElement(XMLELEMENT_LORMENIX);
   configurationElement.AppendChild(doEle);
   // The designer layout is embedded as the inner XML of the Lormenix element.
   doEle.InnerXml = documentArea.Designer.LayoutXML;
 
   // serialize groups
   XmlElement groupsNode = doc.CreateElement(XMLELEMENT_GROUPS);
   configurationElement.AppendChild(groupsNode);
   SerializeGrouping(doc, groupsNode, documentArea);
 
   // serialize group memberships
   XmlElement groupMembershipsNode = doc.CreateElement(XMLELEMENT_GROUPSMEMBERSHIP);
   configurationElement.AppendChild(groupMembershipsNode);
   SerializeMembership(doc, groupMembershipsNode, MimicDocumentArea.GetAllControls(documentArea));
 
   // serialize document properties
   XmlElement docPropertiesNode = doc.CreateElement(XMLELEMENT_DOCUMENTPROPERTIES);
   configurationElement.AppendChild(docPropertiesNode);
   SerializeDocumentProperties(doc, docPropertiesNode, documentArea);
 
   // Indented output. Writing to a StringWriter produces no XML declaration, since none was added
   // to the document.
   StringWriter stringWriter = new StringWriter();
   XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);
   xmlWriter.Formatting = Formatting.Indented;
   doc.WriteTo(xmlWriter);
   String xmlString = stringWriter.ToString();
 
   // Only the Active flag is restored; DesignedForm stays set to this area.
   documentArea.Designer.Active = active;
 
   return xmlString;
  }
 
  /// <summary>
  /// Numbers are written with the invariant culture. Enums are written by name, which Enum.Parse
  /// reads back when the document is loaded.
  /// </summary>
  private static void SerializeDocumentProperties(XmlDocument doc, XmlNode node, MimicDocument area)
  {
   XmlElement updateRateValueNode = doc.CreateElement(XMLELEMENT_UPDATERATEVALUE);
   updateRateValueNode.InnerText = area.UpdateRateValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
   XmlElement updateRateUnitNode = doc.CreateElement(XMLELEMENT_UPDATERATEUNIT);
   updateRateUnitNode.InnerText = area.UpdateRateUnit.ToString();
   XmlElement timeoutUnitNode = doc.CreateElement(XMLELEMENT_TIMEOUTUNIT);
   timeoutUnitNode.InnerText = area.TimeoutUnit.ToString();
   XmlElement timeoutValueNode = doc.CreateElement(XMLELEMENT_TIMEOUTVALUE);
   timeoutValueNode.InnerText = area.TimeoutValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
   XmlElement backColorNode = doc.CreateElement(XMLELEMENT_BACKCOLOR);
   // The color is stored as its signed 32-bit ARGB value; opaque white, 0xFFFFFFFF, is written as
   // -1.
   backColorNode.InnerText = area.BackColor.ToArgb().ToString(System.Globalization.CultureInfo.InvariantCulture);
 
   node.AppendChild(updateRateValueNode);
   node.AppendChild(updateRateUnitNode);
   node.AppendChild(timeoutUnitNode);
   node.AppendChild(timeoutValueNode);
   node.AppendChild(backColorNode);
  }
 
  /// <summary>
  /// Serializes group memberships.
  /// </summary>
  /// <param name="doc">The document.</param>
  /// <param name="rootNode">The root node.</param>
  /// <param name="controls">The controls.</param>
  private static void SerializeMembership(XmlDocument doc, XmlNode rootNode, IEnumerable<Control> controls)
  {
   // Writes one GroupMembership element per mimic component, with a Group child for each of its
   // groups. Controls that are not mimic components are skipped.
   foreach (Control control in controls)
   {
    if (control is IMimicComponent component)
    {
     XmlElement component_xml = doc.CreateElement(XMLELEMENT_GROUPMEMBERSHIP);
     XmlAttribute componentId = doc.CreateAttribute(XMLELEMENT_CONTROLID);
     componentId.Value = component.Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
     component_xml.Attributes.Append(componentId);
 
     rootNode.AppendChild(component_xml);
 
     if (component.Groups != null)
     {
      foreach (IMimicGroup group in component.Groups)
      {
       XmlElement group_xml = doc.CreateElement(XMLELEMENT_GROUP);
       component_xml.AppendChild(group_xml);
 
       XmlAttribute groupId = doc.CreateAttribute(XMLELEMENT_GROUPID);
       groupId.Value = group.Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
       group_xml.Attributes.Append(groupId);
      }
     }
     else
     {
      // Every mimic component must have a non-null Groups list, or saving stops here. This element
      // has already been appended when the exception is thrown.
      throw new InvalidOperationException();
     }
    }
   }
  }
 
  /// <summary>
  /// Serializes groups to a XML document.
  /// </summary>
  /// <param name="doc">The document.</param>
  /// <param name="rootNode">The root node.</param>
  /// <param name="rootComponent">The root component.</param>
  private static void SerializeGrouping(XmlDocument doc, XmlNode rootNode, IMimicComponent rootComponent)
  {
   // Writes a Group element only for a component that is itself a group, nesting its members
   // recursively; non-group members produce nothing. Example: area 1 containing group 5, which
   // contains group 7, gives Group 1 > Group 5 > Group 7.
   if (rootComponent is IMimicGroup group)
   {
    XmlElement groupNode = doc.CreateElement(XMLELEMENT_GROUP);
 
    XmlAttribute groupId = doc.CreateAttribute(XMLELEMENT_GROUPID);
    groupId.Value = group.Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
    groupNode.Attributes.Append(groupId);
 
    rootNode.AppendChild(groupNode);
 
    if (group.Members != null)
    {
     foreach (IMimicComponent childComponent in group.Members)
     {
      SerializeGrouping(doc, groupNode, childComponent);
     }
    }
   }
  }
 
  /// <summary>
  /// Each XPath starting with "//" is absolute, so it searches the whole owning document and takes
  /// the first match in document order, not only children of docPropertiesNode.
  /// </summary>
  private static void DeserializeDocumentProperties(XmlNode docPropertiesNode, MimicDocumentArea documentArea)
  {
   if (docPropertiesNode == null)
   {
    throw new ArgumentNullException(XMLELEMENT_DOCUMENTPROPERTIES);
   }
 
   XmlNode updateRateValueNode = docPropertiesNode.SelectSingleNode($"//{XMLELEMENT_UPDATERATEVALUE}");
   if (updateRateValueNode == null)
   {
    _logger.Error($"Node '{XMLELEMENT_UPDATERATEVALUE}' is missing. Value will be set to default");
    return;
   }
   // Int32.Parse throws on empty or non-numeric text; nothing here catches it.
   Int32 timerInterval = Int32.Parse(updateRateValueNode.InnerText);
 
   XmlNode timeoutValueNode = docPropertiesNode.SelectSingleNode($"//{XMLELEMENT_TIMEOUTVALUE}");
   if (timeoutValueNode == null)
   {
    _logger.Error($"Node '{XMLELEMENT_TIMEOUTVALUE}' is missing. Value will be set to default");
    return;
   }
   Int32 timeoutValue = Int32.Parse(timeoutValueNode.InnerText);
 
 
   XmlNode updateRateUnitNode = docPropertiesNode.SelectSingleNode($"//{XMLELEMENT_UPDATERATEUNIT}");
   if (updateRateUnitNode == null)
   {
    _logger.Error($"Node '{XMLELEMENT_UPDATERATEUNIT}' is missing. Value will be set to default");
    return;
   }
   // Enum.Parse is case-sensitive and throws on a name that MimicTimeUnit does not define.
   MimicTimeUnit updateRateUnit = (MimicTimeUnit)Enum.Parse(typeof(MimicTimeUnit), updateRateUnitNode.InnerText);
 
   XmlNode timeoutUnitNode = docPropertiesNode.SelectSingleNode($"//{XMLELEMENT_TIMEOUTUNIT}");
   if (timeoutUnitNode == null)
   {
    _logger.Error($"Node '{XMLELEMENT_TIMEOUTUNIT}' is missing. Value will be set to default");
    return;
   }
   MimicTimeUnit timeoutUnit = (MimicTimeUnit)Enum.Parse(typeof(MimicTimeUnit), timeoutUnitNode.InnerText);
 
   // The four timing values are assigned together, only after all four were found, so a missing
   // node leaves all of them at their current values.
   documentArea.UpdateRateValue = timerInterval;
   documentArea.UpdateRateUnit = updateRateUnit;
   documentArea.TimeoutValue = timeoutValue;
   documentArea.TimeoutUnit = timeoutUnit;
 
   // The back color is read separately; if it is missing, the timing values are still kept.
   XmlNode backColorNode = docPropertiesNode.SelectSingleNode($"//{XMLELEMENT_BACKCOLOR}");
   if (backColorNode == null)
   {
    _logger.Error($"Node '{XMLELEMENT_BACKCOLOR}' is missing. Value will be set to default");
    return;
   }
   documentArea.BackColor = Color.FromArgb(Int32.Parse(backColorNode.InnerText));
  }
 
  /// <summary>
  /// Deserializes group memberships from a XML document.
  /// </summary>
  /// <param name="nodes">The nodes.</param>
  /// <param name="groupMap">The group map</param>
  /// <param name="controlMap">The control map</param>
  private void DeserializeMembership(XmlNodeList nodes, IDictionary<long, IMimicGroup> groupMap, IDictionary<long, Control> controlMap)
  {
   foreach (XmlNode componentNode in nodes)
   {
    // Only the first Group child of each membership is read, so a component saved with several
    // groups is restored into one. Entries without a Group child are skipped.
    XmlNode memberNode = componentNode.SelectSingleNode(XMLELEMENT_GROUP);
    if (componentNode.Attributes == null || memberNode == null || memberNode.Attributes == null)
    {
     continue;
    }
 
    // A missing GroupId or ControlId attribute makes the indexer return null, and the following
    // .Value throws.
    Int64 groupId = Int64.Parse(memberNode.Attributes[XMLELEMENT_GROUPID].Value);
    Int64 componentId = Int64.Parse(componentNode.Attributes[XMLELEMENT_CONTROLID].Value);
    if (!controlMap.ContainsKey(componentId))
    {
     _logger.Warning("Control with id '{0}' not available in group map", componentId);
     continue;
    }
 
    if (controlMap[componentId] is IMimicComponent component)
    {
     // An id that is absent from groupMap throws KeyNotFoundException. A control id that is absent
     // from controlMap was already skipped with a warning.
     AddComponentToGroup(component, groupMap[groupId]);
    }
   }
  }
 
  /// <summary>
  /// Deserializes groups from a XML document.
  /// </summary>
  /// <param name="nodes">The nodes.</param>
  /// <param name="rootGroup">The root group.</param>
  /// <param name="groupMap">The group map</param>
  /// <param name="isRootGroup">if set to <c>true</c> the group is the root group.</param>
  private static void DeserializeGroups(XmlNodeList nodes, IMimicGroup rootGroup, IDictionary<long, IMimicGroup> groupMap, Boolean isRootGroup)
  {
   // Recurses over nested Group elements. At the top level every node resolves to rootGroup, and
   // its GroupId is not read.
   foreach (XmlNode groupNode in nodes)
   {
    IMimicGroup group = null;
 
    if (isRootGroup)
    {
     group = rootGroup;
    }
    else
    {
     if (groupNode.Attributes != null)
     {
      // Nested groups become new MimicGroup objects, linked to their parent in both directions.
      group = new MimicGroup { Id = Int64.Parse(groupNode.Attributes[XMLELEMENT_GROUPID].Value) };
      rootGroup.AddMember(group);
      group.Groups.Add(rootGroup);
     }
    }
 
    if (group != null)
    {
     // For duplicate ids the first group stays in the map, but a later duplicate is still linked
     // and its children are still read.
     if (!groupMap.ContainsKey(group.Id))
     {
      groupMap.Add(group.Id, group);
     }
     DeserializeGroups(groupNode.SelectNodes(XMLELEMENT_GROUP), group, groupMap, false);
    }
   }
  }
 }
}
