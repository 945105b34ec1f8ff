/*
 * Exposes the settings of a DmsXmsiGooseInterface configuration object as bindable properties of a
 * configurator graph node. When the base class asks for them, RegisterProperties registers the
 * inherited properties first and then one adapter object for each setting. Each adapter is a small
 * nested class that reads and writes a single member of the wrapped object, and it gets its
 * display label by looking up a number in StringTable. No value is cached in the adapters, so
 * every read reflects the configuration object's current state.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose;

namespace LantariaConfigurator.Dms.Implementation.ConfigurationLogic.RewrittenGraphNodes
{

    /// <summary>
    /// Graph node for one GOOSE interface object; the object passed to the constructor is the one
    /// all the nested adapters read from and write to.
    /// </summary>
    internal class GraphGooseInterface : ConfigurationNodeGraphNode<DmsXmsiGooseInterface>
    {
        /// <summary>
        /// Fourteen name constants, one per adapter registered below; TMIN pairs with the adapter
        /// that maps to MinTimeBetweenGooseTransmission, so a name here need not match the member
        /// it ends up touching.
        /// </summary>
        public const string ENABLED  = "Enabled";
        public const string APP_ID  = "AppId";
        public const string GOCB_REF  = "GocbRef";
        public const string DATASET  = "DataSet";
        public const string MAX_RETRANSMISSION_TIMEOUT  = "MaxRetransmissionTimeout";
        public const string TIME_ALLOWED_TO_LIVE  = "TimeAllowedToLive";
        public const string TMIN = "Tmin";
        public const string GO_ID  = "GoId";
        public const string DEST_ADDRESS  = "DestAddress";
        public const string CONFIGURE_VLAN  = "ConfigureVLan";
        public const string VLAN_ID  = "VLanId";
        public const string VLAN_PRIORITY  = "VLanPriority";
        public const string DELTA_PERCENT_FDR  = "DeltaPercentFdr";
        public const string DELTA_FREQUENCY  = "DeltaFrequency";

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphGooseInterface"/> class.
        /// </summary>
        /// <param name="configurationObject">The configuration object.</param>
        public GraphGooseInterface(DmsXmsiGooseInterface configurationObject)
            : base(configurationObject)
        {
        }

        /// <summary>
        /// Registers fourteen adapters, each bound to this node, in a fixed order after whatever
        /// the base class registers.
        /// </summary>
        protected override void RegisterProperties()
        {
            // Calling the base first keeps the properties the base class defines; leaving it out
            // would drop them from this node.
            base.RegisterProperties();
            RegisterProperty(new EnabledProperty(this));
            RegisterProperty(new AppIdProperty(this));
            RegisterProperty(new GocbRefProperty(this));
            RegisterProperty(new DataSetProperty(this));
            RegisterProperty(new MaxRetransmissionTimeoutProperty(this));
            RegisterProperty(new TimeAllowedToLiveProperty(this));
            RegisterProperty(new TminProperty(this));
            RegisterProperty(new GoIdProperty(this));
            RegisterProperty(new DestAddressProperty(this));
            RegisterProperty(new ConfigureVLanProperty(this));
            RegisterProperty(new VLanIdProperty(this));
            RegisterProperty(new VLanPriorityProperty(this));
            RegisterProperty(new DeltaPercentFdrProperty(this));
            RegisterProperty(new DeltaFrequencyProperty(this));
        }
    /// <summary>
    /// Presents the wrapped object's disabled flag as a positive Enabled value, so every read and
    /// write flips it.
    /// </summary>
    private
              class EnabledProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiGooseInterface, bool>
              {
                  /// <summary>
                  /// The base receives the owning graph node and the label text fetched from
                  /// StringTable; the other adapters follow the same pattern with their own label
                  /// numbers.
                  /// </summary>
                  public EnabledProperty(BaseConfiguratorGraphNode<DmsXmsiGooseInterface> graphNode) : base(graphNode,
                      StringTable.Get(53211))
                  {
                  }
                  /// <summary>
                  /// Example: IsDisabled true is read as Enabled false.
                  /// </summary>
                  protected override bool GetValue(DmsXmsiGooseInterface node) => !node.IsDisabled;
                  /// <summary>
                  /// Writing Enabled true stores IsDisabled false, which keeps the two directions
                  /// consistent with the getter.
                  /// </summary>
                  protected override void SetValue(DmsXmsiGooseInterface node, bool value) => node.IsDisabled = !value;
              }
    /// <summary>
    /// Binds the application id as a ushort, so only 0 through 65535 can reach the setter through
    /// this property.
    /// </summary>
    private
              class AppIdProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiGooseInterface, ushort>
              {
                  public AppIdProperty(BaseConfiguratorGraphNode<DmsXmsiGooseInterface> graphNode) : base(graphNode,
                      StringTable.Get(53203))
                  {
                  }
                  protected override ushort GetValue(DmsXmsiGooseInterface node) => node.AppId;
                  protected override void SetValue(DmsXmsiGooseInterface node, ushort value) => node.AppId = value;
              }
    /// <summary>
    /// Passes the control block reference string straight through; no trimming or checking happens
    /// in this adapter.
    /// </summary>
    private
              class GocbRefProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiGooseInterface, string>
              {
                  public GocbRefProperty(BaseConfiguratorGraphNode<DmsXmsiGooseInterface> graphNode) : base(graphNode,
                      StringTable.Get(53193))
                  {
                  }
                  protected override string GetValue(DmsXmsiGooseInterface node) => node.GocbRef;
                  protected override void SetValue(DmsXmsiGooseInterface node, string value) => node.GocbRef = value;
              }
    /// <summary>
    /// Passes the data set name straight through, like GocbRef; any validation has to live in the
    /// configuration object or the binding base.
    /// </summary>
    private
              class DataSetProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiGooseInterface, string>
              {
                  public DataSetProperty(BaseConfiguratorGraphNode<DmsXmsiGooseInterface> graphNode) : base(graphNode,
                      StringTable.Get(53185))
                  {
                  }
                  protected override string GetValue(DmsXmsiGooseInterface node) => node.DataSet;
                  protected override void SetValue(DmsXmsiGooseInterface node, string value) => node.DataSet = value;
              }
    /// <summary>
    /// Binds the maximum retransmission timeout as a plain int with no range limit in this adapter.
    /// </summary>
    private
              class MaxRetransmissionTimeoutProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiGooseInterface, int>
              {
                  public MaxRetransmissionTimeoutProperty(BaseConfiguratorGraphNode<DmsXmsiGooseInterface> graphNode) : base(graphNode,
                      StringTable.Get(51257))
                  {
                  }
                  protected override int GetValue(DmsXmsiGooseInterface node) => node.MaxRetransmissionTimeout;
                  protected override void SetValue(DmsXmsiGooseInterface node, int value) =>
                      node.MaxRetransmissionTimeout = value;
              }
    /// <summary>
    /// Binds the time-allowed-to-live value as an int without conversion, so the unit is whatever
    /// the configuration object stores.
    /// </summary>
    private
              class TimeAllowedToLiveProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiGooseInterface, int>
              {
                  public TimeAllowedToLiveProperty(BaseConfiguratorGraphNode<DmsXmsiGooseInterface> graphNode) : base(graphNode,
                      StringTable.Get(51234))
                  {
                  }
                  protected override int GetValue(DmsXmsiGooseInterface node) => node.TimeAllowedToLive;
                  protected override void SetValue(DmsXmsiGooseInterface node, int value) =>
                      node.TimeAllowedToLive = value;
              }
    /// <summary>
    /// The Tmin label and name map onto MinTimeBetweenGooseTransmission; renaming either side has
    /// to keep this pairing intact.
    /// </summary>
    private
              class TminProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiGooseInterface, int>
              {
                  public TminProperty(BaseConfiguratorGraphNode<DmsXmsiGooseInterface> graphNode) : base(graphNode,
                      StringTable.Get(51220))
                  {
                  }
                  protected override int GetValue(DmsXmsiGooseInterface node) => node.MinTimeBetweenGooseTransmission;
                  protected override void SetValue(DmsXmsiGooseInterface node, int value) =>
                      node.MinTimeBetweenGooseTransmission = value;
              }
    /// <summary>
    /// Passes the GOOSE identifier string through unchanged.
    /// </summary>
    private
              class GoIdProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiGooseInterface, string>
              {
                  public GoIdProperty(BaseConfiguratorGraphNode<DmsXmsiGooseInterface> graphNode) : base(graphNode,
                      StringTable.Get(51312))
                  {
                  }
                  protected override string GetValue(DmsXmsiGooseInterface node) => node.GoId;
                  protected override void SetValue(DmsXmsiGooseInterface node, string value) => node.GoId = value;
              }
    /// <summary>
    /// The destination address is handled as a plain string here; no address format is parsed or
    /// enforced by this adapter.
    /// </summary>
    private
              class DestAddressProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiGooseInterface, string>
              {
                  public DestAddressProperty(BaseConfiguratorGraphNode<DmsXmsiGooseInterface> graphNode) : base(graphNode,
                      StringTable.Get(51317))
                  {
                  }
                  protected override string GetValue(DmsXmsiGooseInterface node) => node.DestAddress;
                  protected override void SetValue(DmsXmsiGooseInterface node, string value) => node.DestAddress = value;
              }
    /// <summary>
    /// Toggles whether VLAN settings apply; this adapter does not enable or disable the VLAN id and
    /// priority properties, which stay independently editable.
    /// </summary>
    private
              class ConfigureVLanProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiGooseInterface, bool>
              {
                  public ConfigureVLanProperty(BaseConfiguratorGraphNode<DmsXmsiGooseInterface> graphNode) : base(graphNode,
                      StringTable.Get(51297))
                  {
                  }
                  protected override bool GetValue(DmsXmsiGooseInterface node) => node.ConfigureVLan;
                  protected override void SetValue(DmsXmsiGooseInterface node, bool value) =>
                      node.ConfigureVLan = value;
              }
    /// <summary>
    /// Binds the VLAN id as an int; no range check is made here, so limits must come from the
    /// configuration object.
    /// </summary>
    private
              class VLanIdProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiGooseInterface, int>
              {
                  public VLanIdProperty(BaseConfiguratorGraphNode<DmsXmsiGooseInterface> graphNode) : base(graphNode,
                      StringTable.Get(51295))
                  {
                  }
                  protected override int GetValue(DmsXmsiGooseInterface node) => node.VLanId;
                  protected override void SetValue(DmsXmsiGooseInterface node, int value) => node.VLanId = value;
              }
    /// <summary>
    /// Binds the VLAN priority as an int, with the same lack of range checking as the VLAN id.
    /// </summary>
    private
              class VLanPriorityProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiGooseInterface, int>
              {
                  public VLanPriorityProperty(BaseConfiguratorGraphNode<DmsXmsiGooseInterface> graphNode) : base(graphNode,
                      StringTable.Get(51338))
                  {
                  }
                  protected override int GetValue(DmsXmsiGooseInterface node) => node.VLanPriority;
                  protected override void SetValue(DmsXmsiGooseInterface node, int value) => node.VLanPriority = value;
              }
    /// <summary>
    /// Maps the displayed DeltaPercentFdr onto the object's DefaultDeltaPercentFdr, carrying a
    /// PhysicalValue so the unit travels with the number.
    /// </summary>
    private
              class DeltaPercentFdrProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiGooseInterface, PhysicalValue>
              {
                  public DeltaPercentFdrProperty(BaseConfiguratorGraphNode<DmsXmsiGooseInterface> graphNode) : base(graphNode,
                      StringTable.Get(51335))
                  {
                  }
                  /// <summary>
                  /// Returns the object's PhysicalValue as is, with no copying or unit conversion
                  /// in this adapter.
                  /// </summary>
                  protected override PhysicalValue GetValue(DmsXmsiGooseInterface node) => node.DefaultDeltaPercentFdr;
                  protected override void SetValue(DmsXmsiGooseInterface node, PhysicalValue value) =>
                      node.DefaultDeltaPercentFdr = value;
              }
    /// <summary>
    /// Maps DeltaFrequency onto DefaultDeltaFrequency, the second PhysicalValue setting, in the
    /// same way as DeltaPercentFdr.
    /// </summary>
    private
              class DeltaFrequencyProperty : ConfiguratorGraphNodeBindableProperty<DmsXmsiGooseInterface, PhysicalValue>
              {
                  public DeltaFrequencyProperty(BaseConfiguratorGraphNode<DmsXmsiGooseInterface> graphNode) : base(graphNode,
                      StringTable.Get(51447))
                  {
                  }
                  protected override PhysicalValue GetValue(DmsXmsiGooseInterface node) => node.DefaultDeltaFrequency;
                  /// <summary>
                  /// Writes the bound PhysicalValue straight into DefaultDeltaFrequency; any unit
                  /// handling happens outside this adapter.
                  /// </summary>
                  protected override void SetValue(DmsXmsiGooseInterface node, PhysicalValue value) =>
                      node.DefaultDeltaFrequency = value;
              }
    }
}
