/*
 * Declares the column layout of the states-group CSV file, in which each row pairs a states
 * group's name, disabled state and timestamping mode with one of its state entities' name,
 * disabled state and OPC UA node. The constructor registers one field definition per column with
 * the CsvDefinition base and keeps each one in a property. The name patterns are derived from a
 * format declared in another part of this partial class.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.StatesGroup
{
  public partial class OpcUaStatesGroupCsvDefinition : CsvDefinition
  {
    /// <summary>
    /// Length limit passed to both name fields; no other column is given one.
    /// </summary>
    private const int MAX_NAME_LENGTH = 100;

    /// <summary>
    /// Computed once when the type initializes, by substituting the group base name into the shared
    /// device naming format; it is static readonly rather than const because its value comes from
    /// method calls.
    /// </summary>
    public static readonly string STATES_GROUP_DEFAULT_NAME_PATTERN =
        DEVICE_DEFAULT_NAME_PATTERN_FORMAT
        .Replace("{0}", STATES_GROUP_BASE_NAME)
        .Replace("{{{0}}}", "{0}");

    /// <summary>
    /// Column captions double as field keys: each constant is passed both as the field name and as
    /// the column definition's name.
    /// </summary>
    private const string STATES_GROUP_STATE = "States group state";
    private const string STATES_GROUP_TIMESTAMPING = "States group timestamping";

    private const string STATE_ENTITY_STATE = "State entity state";
    private const string STATE_ENTITY_OPC_UA_NODE = "State entity OPC UA node";

    #region Fields

    public const string PROJECT_INFORMATION_VERSION = "CymeDor version";
    public const string PROJECT_INFORMATION_DATE = "Date & time";
    public const string PROJECT_INFORMATION_REVISION = "Configuration revision";
    public const string PROJECT_INFORMATION_COMPUTER = "Computer name";
    public const string STATES_GROUP_NAME = "States group name";

    public const string STATES_GROUP_BASE_NAME = "States Group";

    public const string STATE_ENTITY_BASE_NAME = "State Entity";

    public const string DEFAULT_NAMING_PATTERN = "{0} {1}";

    public static readonly string STATE_ENTITY_DEFAULT_NAME_PATTERN =
        DEVICE_DEFAULT_NAME_PATTERN_FORMAT
       .Replace("{0}", STATE_ENTITY_BASE_NAME)
       .Replace("{{{0}}}", "{0}");

    public const string STATE_ENTITY_NAME = "State entity name";

    #endregion

    #region Properties

    public StringCsvFieldDefinition StatesGroupName { get; }

    public SimpleCsvFieldDefinition<bool> StatesGroupIsDisable { get; }

    public SimpleCsvFieldDefinition<OpcUaTimestamping> StatesGroupTimestamping { get; }

    public StringCsvFieldDefinition StateEntityName { get; }

    public SimpleCsvFieldDefinition<bool> StateEntityIsDisable { get; }

    public SimpleCsvFieldDefinition<string> StateEntityOpcUaNode { get; }

    #endregion

    public OpcUaStatesGroupCsvDefinition()
    {
      // Both name fields get their generated pattern as the default value and the 100-character
      // limit.
      StatesGroupName = Register<StringCsvFieldDefinition>(new StringCsvFieldDefinition(STATES_GROUP_NAME, STATES_GROUP_NAME, false, false, STATES_GROUP_DEFAULT_NAME_PATTERN, MAX_NAME_LENGTH));
      StatesGroupIsDisable = Register<SimpleCsvFieldDefinition<bool>>(new SimpleCsvFieldDefinition<bool>(STATES_GROUP_STATE,
                                                                                                         new IsDisabledCsvColumnDefinition(STATES_GROUP_STATE, false, false, false)));
      // Timestamping defaults to OpcUaSourceTimestamp, the value handed to the column definition.
      StatesGroupTimestamping = Register(new SimpleCsvFieldDefinition<OpcUaTimestamping>(STATES_GROUP_TIMESTAMPING,
                                                                                         new OpcUaTimestampingCsvColumnDefinition(STATES_GROUP_TIMESTAMPING, OpcUaTimestamping.OpcUaSourceTimestamp)));

      StateEntityName = Register<StringCsvFieldDefinition>(new StringCsvFieldDefinition(STATE_ENTITY_NAME, STATE_ENTITY_NAME, false, false, STATE_ENTITY_DEFAULT_NAME_PATTERN, MAX_NAME_LENGTH));
      StateEntityIsDisable = Register(new SimpleCsvFieldDefinition<bool>(STATE_ENTITY_STATE, new IsDisabledCsvColumnDefinition(STATE_ENTITY_STATE, false, false, false)));
      // Unlike the two name fields, the node field gets no default pattern or length limit, and
      // its first flag is true.
      StateEntityOpcUaNode = Register(new StringCsvFieldDefinition(STATE_ENTITY_OPC_UA_NODE, STATE_ENTITY_OPC_UA_NODE, true, false));
    }
  }
}
