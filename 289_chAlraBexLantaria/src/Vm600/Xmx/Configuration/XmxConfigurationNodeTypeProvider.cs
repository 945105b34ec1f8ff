/*
 * Defines a fixed catalogue of configuration node types as static read-only fields. Each type is
 * built from a string id, sometimes a display name from ProcessingBlocks and an integer, and an
 * array of other node types it links to. Those arrays chain the types into branches that end in
 * ConfigurationNodeTypeProvider members: devices at RackCompatibleCard, channels at Channel or
 * InputChannel, blocks at ProcessingBlock and Point, and entities, alarms and sections at their
 * provider counterparts. Further Guid and ContextualPointName fields hold bare ids with no links.
 * The static constructor then registers one ResourceManager under three ids, and calling the empty
 * Register method is enough to run all of this initialization.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
   using System;
   using System.Resources;

   using ch.AlraBex.Lantaria.Common.Configuration;
   using ch.AlraBex.Lantaria.Common;
   using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
   using ch.AlraBex.Lantaria.Configuration;
   using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
   using ch.AlraBex.Lantaria.Resources;

   /// <summary>
   /// Static class, so it has no instances; all state sits in static read-only fields that are
   /// assigned once during type initialization and cannot be reassigned afterwards. If any field
   /// initializer or the static constructor throws, the runtime reports TypeInitializationException
   /// on that access and on every later access to the class, not just on the field that failed.
   /// </summary>
   public static class XmxConfigurationNodeTypeProvider
   {
      /// <summary>
      /// Start of the device branch, linked only to
      /// ConfigurationNodeTypeProvider.RackCompatibleCard. XmvDevice, XmvsDevice and XmcDevice each
      /// put this field in their arrays, so it has to stay above them. C# runs static initializers
      /// in textual order, and a static field read before its initializer has run yields null,
      /// which compiles without complaint and would place a null in those arrays.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDevice = new ConfigurationNodeType("27bc11c6-9124-45d7-be1a-2cad763f3b71",
                                                                                         new ConfigurationNodeType[]
                                                                                         {
                                                                                            ConfigurationNodeTypeProvider.RackCompatibleCard
                                                                                         });
      /// <summary>
      /// Links only XmxDevice, so its path to the provider types is XmvDevice to XmxDevice to
      /// RackCompatibleCard. The device types in this class are not linked to one another beyond
      /// this shared step.
      /// </summary>
      public static readonly ConfigurationNodeType XmvDevice = new ConfigurationNodeType("23a578a8-a8a1-4191-92dd-36d83b471584",
                                                                                         new ConfigurationNodeType[]
                                                                                         {
                                                                                            XmxDevice
                                                                                         });
      /// <summary>
      /// Same shape as XmvDevice: the one-element array holds XmxDevice, so the two types differ
      /// here only by their id strings.
      /// </summary>
      public static readonly ConfigurationNodeType XmvsDevice = new ConfigurationNodeType("e85b5096-268b-41f4-aa13-58ce6388b055",
                                                                                          new ConfigurationNodeType[]
                                                                                          {
                                                                                             XmxDevice
                                                                                          });
      /// <summary>
      /// Third sibling under XmxDevice. Another device type in this family would follow the same
      /// form: a new id, XmxDevice in its array, and a declaration placed below the XmxDevice
      /// field.
      /// </summary>
      public static readonly ConfigurationNodeType XmcDevice = new ConfigurationNodeType("2ef708b1-7691-46ba-8ce3-3ef1fb776bff",
                                                                                         new ConfigurationNodeType[]
                                                                                         {
                                                                                            XmxDevice
                                                                                         });
      /// <summary>
      /// Start of the channel branch, linked only to ConfigurationNodeTypeProvider.Channel. The
      /// single, dual and quad channel types below reach Channel through this field, and each also
      /// lists a provider channel type of its own, so each of their arrays has two entries.
      /// </summary>
      public static readonly ConfigurationNodeType XmxChannel = new ConfigurationNodeType("51c10e54-5ecc-4149-aac9-85350d3fdb28",
                                                                                           new ConfigurationNodeType[]
                                                                                           {
                                                                                              ConfigurationNodeTypeProvider.Channel
                                                                                           });
      /// <summary>
      /// Two links: XmxChannel and ConfigurationNodeTypeProvider.SingleChannel. XmxDynamicChannel
      /// and XmxAuxiliaryChannel build on this field, and through XmxAuxiliaryChannel so do
      /// XmxTachoChannel and XmxQuasiStaticChannel. All four therefore reach SingleChannel and, by
      /// way of XmxChannel, Channel.
      /// </summary>
      public static readonly ConfigurationNodeType XmxSingleChannel = new ConfigurationNodeType("b07abd59-5f57-47f1-a6d5-f6f6fb617422",
                                                                                                 new ConfigurationNodeType[]
                                                                                                 {
                                                                                                    XmxChannel,
                                                                                                    ConfigurationNodeTypeProvider.SingleChannel
                                                                                                 });
      /// <summary>
      /// Mirrors XmxSingleChannel, with ConfigurationNodeTypeProvider.DualChannel as the provider
      /// link. XmxDynamicDualChannel and XmxAuxiliaryDualChannel list only this field, so both of
      /// its links are reached through it.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDualChannel = new ConfigurationNodeType("b8f93285-e68b-4fab-bbde-de6d482e7cd9",
                                                                                               new ConfigurationNodeType[]
                                                                                               {
                                                                                                  XmxChannel,
                                                                                                  ConfigurationNodeTypeProvider.DualChannel
                                                                                               });
      /// <summary>
      /// Links only XmxDualChannel. Traced out, the path is one step to XmxDualChannel, two steps
      /// to XmxChannel or DualChannel, and three steps to Channel by way of XmxChannel.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDynamicDualChannel = new ConfigurationNodeType("6d7846d9-913a-45d5-a99c-6ef88c9093f1",
                                                                                                       new ConfigurationNodeType[]
                                                                                                       {
                                                                                                          XmxDualChannel
                                                                                                       });
      /// <summary>
      /// Same single link as XmxDynamicDualChannel, so only the id separates the two dual variants
      /// in this class.
      /// </summary>
      public static readonly ConfigurationNodeType XmxAuxiliaryDualChannel = new ConfigurationNodeType("0d351112-0e52-4207-b8fb-80fe679d9ed7",
                                                                                                       new ConfigurationNodeType[]
                                                                                                       {
                                                                                                          XmxDualChannel
                                                                                                       });
      /// <summary>
      /// Quad counterpart of XmxDualChannel: XmxChannel plus
      /// ConfigurationNodeTypeProvider.QuadChannel. Only XmxDynamicQuadChannel builds on it here,
      /// and no auxiliary quad type is declared.
      /// </summary>
      public static readonly ConfigurationNodeType XmxQuadChannel = new ConfigurationNodeType("03467a0c-2c6a-43c1-a98a-a034aa3cae73",
                                                                                               new ConfigurationNodeType[]
                                                                                               {
                                                                                                  XmxChannel,
                                                                                                  ConfigurationNodeTypeProvider.QuadChannel
                                                                                               });
      /// <summary>
      /// Links only XmxQuadChannel. Its provider links, QuadChannel directly and Channel by way of
      /// XmxChannel, both come from that one entry.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDynamicQuadChannel = new ConfigurationNodeType("6194E10E-96ED-4907-B2A7-0411D9663270",
                                                                                                       new ConfigurationNodeType[]
                                                                                                       {
                                                                                                          XmxQuadChannel
                                                                                                       });
      /// <summary>
      /// Declared after the quad types but linked to XmxSingleChannel. Its position only has to
      /// come after XmxSingleChannel, so that the reference is already non-null when this
      /// initializer runs.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDynamicChannel = new ConfigurationNodeType("dacb3993-46e1-4a7f-bc5a-e0a0c3331d55",
                                                                                                  new ConfigurationNodeType[]
                                                                                                 {
                                                                                                    XmxSingleChannel
                                                                                                  });
      /// <summary>
      /// Linked to XmxSingleChannel and itself the link target of XmxTachoChannel and
      /// XmxQuasiStaticChannel. This forms a chain from those two, to this field, to
      /// XmxSingleChannel, and then to XmxChannel and SingleChannel.
      /// </summary>
      public static readonly ConfigurationNodeType XmxAuxiliaryChannel = new ConfigurationNodeType("50bb5661-7ec1-4208-ba7f-b04203bdcfd5",
                                                                                                    new ConfigurationNodeType[]
                                                                                                    {
                                                                                                       XmxSingleChannel
                                                                                                    });
      /// <summary>
      /// Four steps from ConfigurationNodeTypeProvider.Channel: XmxTachoChannel to
      /// XmxAuxiliaryChannel to XmxSingleChannel to XmxChannel to Channel. XmxTachoInputChannel
      /// below sits on the input branch instead and shares no field of this class with this type.
      /// </summary>
      public static readonly ConfigurationNodeType XmxTachoChannel = new ConfigurationNodeType("23fd6e86-a117-4f99-98cd-3c10ca19d227",
                                                                                               new ConfigurationNodeType[]
                                                                                               {
                                                                                                  XmxAuxiliaryChannel
                                                                                               });
      /// <summary>
      /// Second child of XmxAuxiliaryChannel, built the same way as XmxTachoChannel but with its
      /// own id.
      /// </summary>
      public static readonly ConfigurationNodeType XmxQuasiStaticChannel = new ConfigurationNodeType("a3f4ec43-5cc5-4ef1-976d-1ad2d2de1405",
                                                                                                       new ConfigurationNodeType[]
                                                                                                       {
                                                                                                          XmxAuxiliaryChannel
                                                                                                       });
      /// <summary>
      /// Start of the input branch. It links to ConfigurationNodeTypeProvider.InputChannel rather
      /// than to XmxChannel, so within this class the input types and the channel types form
      /// separate chains.
      /// </summary>
      public static readonly ConfigurationNodeType XmxInputChannel = new ConfigurationNodeType("dbe8f67f-124b-4b6c-8c02-fa4f7981aa20",
                                                                                                new ConfigurationNodeType[]
                                                                                                {
                                                                                                   ConfigurationNodeTypeProvider.InputChannel
                                                                                                });
      /// <summary>
      /// First of four types whose arrays hold only XmxInputChannel; within this class they are
      /// told apart by id alone.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDynamicInputChannel = new ConfigurationNodeType("51f84c2a-01bd-43e4-b9b8-ce87e18907e9",
                                                                                                          new ConfigurationNodeType[]
                                                                                                          {
                                                                                                             XmxInputChannel
                                                                                                          });
      /// <summary>
      /// Input-branch tacho type: one step to XmxInputChannel, and two steps to
      /// ConfigurationNodeTypeProvider.InputChannel.
      /// </summary>
      public static readonly ConfigurationNodeType XmxTachoInputChannel = new ConfigurationNodeType("aac8ffa2-dd09-44e9-9ffb-1b7975ef837f",
                                                                                                       new ConfigurationNodeType[]
                                                                                                       {
                                                                                                          XmxInputChannel
                                                                                                       });
      /// <summary>
      /// Another direct child of XmxInputChannel, with the same one-element array as
      /// XmxDynamicInputChannel and XmxTachoInputChannel.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDcInputChannel = new ConfigurationNodeType("a311f0e3-3cd1-42d5-af23-17d286f02a02",
                                                                                                    new ConfigurationNodeType[]
                                                                                                    {
                                                                                                       XmxInputChannel
                                                                                                    });
      /// <summary>
      /// Built exactly like the three input types above it: an id and a one-element array holding
      /// XmxInputChannel.
      /// </summary>
      public static readonly ConfigurationNodeType XmxInputChannelReference = new ConfigurationNodeType("a1420a52-efdb-42f3-9f98-71582ea3ec0c",
                                                                                                         new ConfigurationNodeType[]
                                                                                                         {
                                                                                                            XmxInputChannel
                                                                                                         });
      /// <summary>
      /// Start of the processing-block branch, with two links:
      /// ConfigurationNodeTypeProvider.ProcessingBlock and ConfigurationNodeTypeProvider.Point. The
      /// trailing comma after Point is allowed in a C# array initializer and adds no element.
      /// </summary>
      public static readonly ConfigurationNodeType XmxProcessingBlock = new ConfigurationNodeType("ea7cd373-a3d8-415c-a516-e696eb848666",
                                                                                                   new ConfigurationNodeType[]
                                                                                                   {
                                                                                                      ConfigurationNodeTypeProvider.ProcessingBlock,
                                                                                                      ConfigurationNodeTypeProvider.Point,
                                                                                                   });
      /// <summary>
      /// Links only XmxProcessingBlock. XmxVoltageProcessingBlock and XmxTemperatureProcessingBlock
      /// hang off it, which puts them three steps from ProcessingBlock and Point.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDeviceProcessingBlock = new ConfigurationNodeType("20cc32bb-4f62-4e3c-8219-cd41adcc1d8a",
                                                                                                         new ConfigurationNodeType[]
                                                                                                         {
                                                                                                            XmxProcessingBlock
                                                                                                         });
      /// <summary>
      /// Child of XmxDeviceProcessingBlock. The bare Guid VoltagesProcessingBlock further down is a
      /// separate value, and no field here links the two.
      /// </summary>
      public static readonly ConfigurationNodeType XmxVoltageProcessingBlock = new ConfigurationNodeType("d32087b7-fc18-4b06-8ae3-fb0089f1a7dc",
                                                                                                         new ConfigurationNodeType[]
                                                                                                         {
                                                                                                            XmxDeviceProcessingBlock
                                                                                                         });
      /// <summary>
      /// Sibling of XmxVoltageProcessingBlock under XmxDeviceProcessingBlock. As with voltages,
      /// TemperaturesProcessingBlock below is an unlinked Guid.
      /// </summary>
      public static readonly ConfigurationNodeType XmxTemperatureProcessingBlock = new ConfigurationNodeType("38e52048-3dbd-4641-a4ac-97f682fc906c",
                                                                                                             new ConfigurationNodeType[]
                                                                                                             {
                                                                                                                XmxDeviceProcessingBlock
                                                                                                             });
      /// <summary>
      /// Intermediate type between XmxProcessingBlock and the dynamic measurement blocks; the shaft
      /// relative, custom dynamic, bearing absolute vibration, air gap and magnetic flux blocks
      /// each list it. Blocks that list XmxProcessingBlock directly, such as speed, custom
      /// quasi-static and the dual and quad blocks, do not reach this type.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDynamicProcessingBlock = new ConfigurationNodeType("30afae31-5e9c-4a94-9555-32c236eb4636",
                                                                                                  new ConfigurationNodeType[]
                                                                                                  {
                                                                                                     XmxProcessingBlock
                                                                                                  });
      /// <summary>
      /// Uses the overload that takes a display name,
      /// ProcessingBlocks.ShaftRelativeProcessingBlock_Name. That expression is evaluated once,
      /// while the type initializes, and its result is what the constructor receives. The array
      /// pairs the provider ShaftRelativeProcessingBlock with XmxDynamicProcessingBlock, so
      /// XmxProcessingBlock is two steps away and ProcessingBlock and Point are three steps away.
      /// </summary>
      public static readonly ConfigurationNodeType XmxShaftRelativeProcessingBlock = new ConfigurationNodeType("fedd9c36-7b96-47ec-a1ca-cc5cefde01b1"
                                                                                                               , ProcessingBlocks.ShaftRelativeProcessingBlock_Name,
                                                                                                                new ConfigurationNodeType[]
                                                                                                                {
                                                                                                                   ConfigurationNodeTypeProvider.ShaftRelativeProcessingBlock,
                                                                                                                   XmxDynamicProcessingBlock,
                                                                                                                });
      /// <summary>
      /// Monitoring-section counterpart of XmxShaftRelativeProcessingBlock. Like every monitoring
      /// section in this class, it links only its ConfigurationNodeTypeProvider equivalent and not
      /// the Xmx block it belongs to, so no array here connects the section to its block.
      /// </summary>
      public static readonly ConfigurationNodeType XmxShaftRelativeProcessingBlockMonitoringSection = new ConfigurationNodeType("f7c06213-7bb9-460f-878e-1c19f6b46b2b",
                                                                                                                               new ConfigurationNodeType[]
                                                                                                                               {
                                                                                                                                  ConfigurationNodeTypeProvider.ShaftRelativeProcessingBlockMonitoringSection
                                                                                                                               });
      /// <summary>
      /// Display name from ProcessingBlocks.DynamicCustomProcessingBlock_Name. It links the
      /// provider DynamicCustomProcessingBlock and XmxDynamicProcessingBlock, matching the layout
      /// of XmxShaftRelativeProcessingBlock.
      /// </summary>
      public static readonly ConfigurationNodeType XmxCustomDynamicProcessingBlock = new ConfigurationNodeType("d1e9e997-f9ce-408f-8f03-8294fe56ffb9"
                                                                                                               , ProcessingBlocks.DynamicCustomProcessingBlock_Name,
                                                                                                                new ConfigurationNodeType[]
                                                                                                                {
                                                                                                                   ConfigurationNodeTypeProvider.DynamicCustomProcessingBlock,
                                                                                                                   XmxDynamicProcessingBlock,
                                                                                                                });
      /// <summary>
      /// Unlike the custom dynamic block, this one lists XmxProcessingBlock directly instead of
      /// XmxDynamicProcessingBlock. That makes ProcessingBlock and Point two steps away instead of
      /// three, and XmxDynamicProcessingBlock is not among the types it reaches.
      /// </summary>
      public static readonly ConfigurationNodeType XmxCustomQuasiStaticProcessingBlock = new ConfigurationNodeType("a5b2eef0-0258-4ed7-a5bd-e309c83a997d"
                                                                                                                   , ProcessingBlocks.QuasiStaticCustomProcessingBlock_Name,
                                                                                                                    new ConfigurationNodeType[]
                                                                                                                    {
                                                                                                                       ConfigurationNodeTypeProvider.QuasiStaticCustomProcessingBlock,
                                                                                                                       XmxProcessingBlock,
                                                                                                                    });
      /// <summary>
      /// Section for the custom quasi-static block, linked to
      /// ConfigurationNodeTypeProvider.CustomQuasiStaticProcessingBlockMonitoringSection. The
      /// provider member puts Custom first, while the block's provider type above is named
      /// QuasiStaticCustomProcessingBlock.
      /// </summary>
      public static readonly ConfigurationNodeType XmxCustomQuasiStaticProcessingBlockMonitoringSection = new ConfigurationNodeType("cc3ca83a-1534-439c-aa49-df638f6e37ef",
                                                                                                                                   new ConfigurationNodeType[]
                                                                                                                                   {
                                                                                                                                      ConfigurationNodeTypeProvider.CustomQuasiStaticProcessingBlockMonitoringSection,
                                                                                                                                   });
      /// <summary>
      /// Dynamic counterpart of the section above, linked to
      /// ConfigurationNodeTypeProvider.CustomDynamicProcessingBlockMonitoringSection. Neither
      /// section refers to the other, so their relative order does not matter.
      /// </summary>
      public static readonly ConfigurationNodeType XmxCustomDynamicProcessingBlockMonitoringSection = new ConfigurationNodeType("0618a361-5ab7-41fc-a157-058fe7bb60f2",
                                                                                                                                   new ConfigurationNodeType[]
                                                                                                                                   {
                                                                                                                                      ConfigurationNodeTypeProvider.CustomDynamicProcessingBlockMonitoringSection,
                                                                                                                                   });
      /// <summary>
      /// Not part of the processing-block chain: its only link is
      /// ConfigurationNodeTypeProvider.AcquisitionMode, and no other field in this class lists it.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDynamicProcessing = new ConfigurationNodeType("043072e6-6435-4d56-8ede-97e7d70eb89c",
                                                                                                    new ConfigurationNodeType[]
                                                                                                    {
                                                                                                       ConfigurationNodeTypeProvider.AcquisitionMode
                                                                                                    });
      #region XmxSpeedProcessingBlock
      /// <summary>
      /// The display name is reached through the qualified path
      /// Localization.Packages.Vm600.ProcessingBlocks rather than the short ProcessingBlocks used
      /// elsewhere. The speed block lists XmxProcessingBlock directly, not
      /// XmxDynamicProcessingBlock, so ProcessingBlock and Point are two steps away.
      /// </summary>
      public static readonly ConfigurationNodeType XmxSpeedProcessingBlock = new ConfigurationNodeType("fe952a17-51ab-414e-93c2-de7c7808fb78",
                                                                                                          Localization.Packages.Vm600.ProcessingBlocks.SpeedProcessingBlock_Name,
                                                                                                          new ConfigurationNodeType[]
                                                                                                          {
                                                                                                             ConfigurationNodeTypeProvider.SpeedProcessingBlock,
                                                                                                             XmxProcessingBlock,
                                                                                                          });
      /// <summary>
      /// Speed section, linked only to
      /// ConfigurationNodeTypeProvider.SpeedProcessingBlockMonitoringSection. The #region around
      /// this pair only groups lines in the editor and has no effect on initialization order.
      /// </summary>
      public static readonly ConfigurationNodeType XmxSpeedProcessingBlockMonitoringSection = new ConfigurationNodeType("06ce8527-798a-431c-9303-e1b91859ac7b"
                                                                                                                          ,
                                                                                                       new ConfigurationNodeType[]
                                                                                                       {
                                                                                                          ConfigurationNodeTypeProvider.SpeedProcessingBlockMonitoringSection
                                                                                                       });
      #endregion
      /// <summary>
      /// Named with ProcessingBlocks.BearingAbsoluteVibration_Name. It lists the provider
      /// BearingAbsoluteVibrationProcessingBlock and XmxDynamicProcessingBlock, the same pattern as
      /// the shaft relative block. The X and Y bearing absolute vibration ContextualPointName
      /// fields at the end of the class have no link to this type.
      /// </summary>
      public static readonly ConfigurationNodeType XmxBearingAbsoluteVibrationProcessingBlock = new ConfigurationNodeType("eefd205a-c7ce-4851-9a5b-d48ce6dc3b4e"
                                                                                                                          ,
                                                                                                                          ProcessingBlocks.BearingAbsoluteVibration_Name,
                                                                                                                          new ConfigurationNodeType[]
                                                                                                                          {
                                                                                                                             ConfigurationNodeTypeProvider.BearingAbsoluteVibrationProcessingBlock,
                                                                                                                             XmxDynamicProcessingBlock,
                                                                                                                          });
      /// <summary>
      /// Bearing absolute vibration section with one provider link,
      /// ConfigurationNodeTypeProvider.BearingAbsoluteVibrationProcessingBlockMonitoringSection;
      /// the trailing comma adds no element.
      /// </summary>
      public static readonly ConfigurationNodeType XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection = new ConfigurationNodeType("c87a4affc7f3415aa7f70a14a95abd2c",
                                                                                                                                            new ConfigurationNodeType[]
                                                                                                                                            {
                                                                                                                                               ConfigurationNodeTypeProvider.BearingAbsoluteVibrationProcessingBlockMonitoringSection,
                                                                                                                                            });
      /// <summary>
      /// First of four types built with the overload that takes an integer before the name; here
      /// the integer is 5. The array lists the provider DualShaftRelativeProcessingBlock,
      /// XmxProcessingBlock and Point. Because XmxProcessingBlock itself lists Point, Point is
      /// reachable both in one step and in two.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDualShaftRelativeProcessingBlock = new ConfigurationNodeType("246cfea3-41f1-495d-8fab-c1823b38d918"
                                                                                                                   ,
                                                                                                                   5,
                                                                                                                   ProcessingBlocks.DualShaftRelativeProcessingBlock_Name,
                                                                                                                   new ConfigurationNodeType[]
                                                                                                                   {
                                                                                                                      ConfigurationNodeTypeProvider.DualShaftRelativeProcessingBlock,
                                                                                                                      XmxProcessingBlock,
                                                                                                                      ConfigurationNodeTypeProvider.Point,
                                                                                                                   });
      /// <summary>
      /// Dual shaft relative section, linked only to
      /// ConfigurationNodeTypeProvider.DualShaftRelativeProcessingBlockMonitoringSection. Unlike
      /// the block it pairs with, it uses the plain id-and-array overload.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDualShaftRelativeProcessingBlockMonitoringSection = new ConfigurationNodeType("85dc0322-20ff-4b7a-917d-48a5e7086b7f"
                                                                                                                                      ,
                                                                                                                                    new ConfigurationNodeType[]
                                                                                                                                    {
                                                                                                                                       ConfigurationNodeTypeProvider.DualShaftRelativeProcessingBlockMonitoringSection
                                                                                                                                    });
      /// <summary>
      /// Passes 20, the largest of the four integers given through this overload. Like the dual
      /// blocks, it lists its provider type, XmxProcessingBlock and Point, so it does not reach
      /// XmxDynamicProcessingBlock.
      /// </summary>
      public static readonly ConfigurationNodeType XmxQuadJournalBearingVibrationProcessingBlock = new ConfigurationNodeType("46fc9b54-9c1a-4181-9857-b524d8c3e109"
                                                                                                                             , 20
                                                                                                                             , ProcessingBlocks.QuadJournalBearingVibrationProcessingBlock_Name
                                                                                                                             , new ConfigurationNodeType[]
                                                                                                                             {
                                                                                                                                ConfigurationNodeTypeProvider.QuadJournalBearingVibrationProcessingBlock,
                                                                                                                                XmxProcessingBlock,
                                                                                                                                ConfigurationNodeTypeProvider.Point,
                                                                                                                             });
      /// <summary>
      /// Quad journal bearing vibration section, with one link:
      /// ConfigurationNodeTypeProvider.QuadJournalBearingVibrationProcessingBlockMonitoringSection.
      /// </summary>
      public static readonly ConfigurationNodeType XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection = new ConfigurationNodeType("8a3797b8-1a22-49d8-ab71-44be5f97066e"
                                                                                                                                              ,
                                                                                                                                           new ConfigurationNodeType[]
                                                                                                                                           {
                                                                                                                                              ConfigurationNodeTypeProvider.QuadJournalBearingVibrationProcessingBlockMonitoringSection
                                                                                                                                           });
      /// <summary>
      /// Passes 6 as the integer. The provider link is named DualShaftAbsoluteProcessingBlock,
      /// without Vibration, while this field and its display-name key include it. Apart from the
      /// names, the layout matches the other dual blocks.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDualShaftAbsoluteVibrationProcessingBlock = new ConfigurationNodeType("f6c61924-c036-4589-bbe0-af60b226294e"
                                                                                                                             , 6,
                                                                                                                              ProcessingBlocks.DualShaftAbsoluteVibrationProcessingBlock_Name,
                                                                                                                              new ConfigurationNodeType[]
                                                                                                                              {
                                                                                                                                 ConfigurationNodeTypeProvider.DualShaftAbsoluteProcessingBlock,
                                                                                                                                 XmxProcessingBlock,
                                                                                                                                 ConfigurationNodeTypeProvider.Point,
                                                                                                                              });
      /// <summary>
      /// Dual shaft absolute section, linked only to
      /// ConfigurationNodeTypeProvider.DualShaftAbsoluteProcessingBlockMonitoringSection.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection = new ConfigurationNodeType("615b9620-418e-47b3-8e79-27b492966707"
                                                                                                                                              ,
                                                                                                                                           new ConfigurationNodeType[]
                                                                                                                                           {
                                                                                                                                            ConfigurationNodeTypeProvider.DualShaftAbsoluteProcessingBlockMonitoringSection,
                                                                                                                                           });
      /// <summary>
      /// Passes 5, the same integer as XmxDualShaftRelativeProcessingBlock, so the value does not
      /// single out one type. The display-name key is DualBearingAbsoluteProcessingBlock_Name,
      /// without Vibration, unlike the field name.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDualBearingAbsoluteVibrationProcessingBlock = new ConfigurationNodeType("4be7a86a-0fce-439f-90ae-68ff7db5df6f"
                                                                                                                              , 5
                                                                                                                              , ProcessingBlocks.DualBearingAbsoluteProcessingBlock_Name
                                                                                                                              , new ConfigurationNodeType[]
                                                                                                                              {
                                                                                                                                   ConfigurationNodeTypeProvider.DualBearingAbsoluteProcessingBlock,
                                                                                                                                   XmxProcessingBlock,
                                                                                                                                   ConfigurationNodeTypeProvider.Point,
                                                                                                                              });
      /// <summary>
      /// Dual bearing absolute section with its one provider link; the trailing comma adds no
      /// element.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection = new ConfigurationNodeType("228eccde-fe4a-46a4-96fc-bb992625af0e"
                                                                                                                                               ,
                                                                                                                                            new ConfigurationNodeType[]
                                                                                                                                            {
                                                                                                                                            ConfigurationNodeTypeProvider.DualBearingAbsoluteProcessingBlockMonitoringSection,
                                                                                                                                            });
      /// <summary>
      /// Air gap block. The display name comes from ProcessingBlocks.AirGapProcessingBlock_Name,
      /// and the array links the provider AirGapProcessingBlock and XmxDynamicProcessingBlock, the
      /// dynamic pattern also used by shaft relative and bearing absolute vibration.
      /// </summary>
      public static readonly ConfigurationNodeType XmxAirGapProcessingBlock = new ConfigurationNodeType("1CE3539C-27FC-4C3F-AB3C-667DC19F4E54",
                                                                                                              ProcessingBlocks.AirGapProcessingBlock_Name,
                                                                                                              new ConfigurationNodeType[]
                                                                                                              {
                                                                                                                ConfigurationNodeTypeProvider.AirGapProcessingBlock,   
                                                                                                                XmxDynamicProcessingBlock,
                                                                                                             });
      /// <summary>
      /// Air gap section, written over two lines with an inline array. Despite the different
      /// layout, it is the same one-provider-link construction as the other sections.
      /// </summary>
      public static readonly ConfigurationNodeType XmxAirGapProcessingBlockMonitoringSection =
         new ConfigurationNodeType("460172E9-100A-4499-BE5C-924D702D894B", new ConfigurationNodeType[] { ConfigurationNodeTypeProvider.AirGapProcessingBlockMonitoringSection });

      /// <summary>
      /// Magnetic flux block, in the same pattern as the air gap block:
      /// ProcessingBlocks.Magnetic_Flux_Name for the name, then the provider
      /// MagneticFluxProcessingBlock and XmxDynamicProcessingBlock.
      /// </summary>
      public static readonly ConfigurationNodeType XmxMagneticFluxProcessingBlock = new ConfigurationNodeType("A7E488D3-545A-4A25-9B5E-0FFB0A579445",
                                                                                                              ProcessingBlocks.Magnetic_Flux_Name,
                                                                                                              new ConfigurationNodeType[]
                                                                                                              {
                                                                                                                ConfigurationNodeTypeProvider.MagneticFluxProcessingBlock,   
                                                                                                                XmxDynamicProcessingBlock,
                                                                                                             });
      /// <summary>
      /// Magnetic flux section, linked only to
      /// ConfigurationNodeTypeProvider.MagneticFluxProcessingBlockMonitoringSection. It is the last
      /// ConfigurationNodeType before the plain Guid fields.
      /// </summary>
      public static readonly ConfigurationNodeType XmxMagneticFluxProcessingBlockMonitoringSection =
         new ConfigurationNodeType("2BA00A6A-7A39-46FF-9F50-C91F48136A6E",
                                   new ConfigurationNodeType[] { ConfigurationNodeTypeProvider.MagneticFluxProcessingBlockMonitoringSection });

      /// <summary>
      /// These are plain Guid ids rather than node types. new Guid(string) parses the literal
      /// during type initialization. A literal it cannot parse throws FormatException, which
      /// surfaces as TypeInitializationException on any use of this class, not only on this field.
      /// </summary>
      public static readonly Guid VoltagesProcessingBlock = new Guid("8DDF4913-7E9E-4BE0-9721-E19232D954E9");
      /// <summary>
      /// The VoltageCurrentValue fields are independent ids; none refers to VoltagesProcessingBlock
      /// or to any other field. Their order can therefore change freely, unlike the linked
      /// ConfigurationNodeType fields above.
      /// </summary>
      public static readonly Guid VoltageCurrentValue50VDBP = new Guid("CA67E7DF-C2BB-477A-9E36-C48C6F9CFBB1");
      public static readonly Guid VoltageCurrentValue50VD = new Guid("4CC09114-9BAA-487D-A683-5D1E46CF06E4");
      public static readonly Guid VoltageCurrentValue33VD = new Guid("DC46CA06-713B-48DC-BD3B-805BCAD3CBE4");
      public static readonly Guid VoltageCurrentValue25VD = new Guid("CB88E3E1-9D91-4DDF-9F79-E26237510D53");
      public static readonly Guid VoltageCurrentValue18VD = new Guid("81739A34-97DA-4A68-806C-CD345467E230");
      public static readonly Guid VoltageCurrentValue12VD = new Guid("DD6B5458-EAE7-4B67-BE65-80FD4630D95E");
      public static readonly Guid VoltageCurrentValueVDDPPC = new Guid("220CD76D-BB14-4F5E-B1E5-08D1C1E4604F");
      public static readonly Guid VoltageCurrentValueVDDDDR2 = new Guid("A8F2EA2A-B49F-4404-8ED1-5358A4A62C82");
      public static readonly Guid VoltageCurrentValueVDDARM = new Guid("60281FCA-B3EB-47AB-8438-73896D3A2F14");
      public static readonly Guid VoltageCurrentValueVDDFPGA = new Guid("750DFA1D-F786-42DD-A2E9-538B646F2216");
      public static readonly Guid VoltageCurrentValueFPGAVCCINT = new Guid("534391FD-1220-4E93-83A1-EE92F618B1AA");
      /// <summary>
      /// FPGAVCCINT and FPGAVCCAUX each get three ids here, for current, min and max values, while
      /// the other voltage names in this group have only a current-value id.
      /// </summary>
      public static readonly Guid VoltageMinValueFPGAVCCINT = new Guid("10AC3628-44E9-4C87-A51A-DE58D3D8C871");
      public static readonly Guid VoltageMaxValueFPGAVCCINT = new Guid("A2CCAA43-22F2-42EC-9012-710C0E449610");
      public static readonly Guid VoltageCurrentValueFPGAVCCAUX = new Guid("9B9003A6-08D8-45C1-96CF-DA524EB6278D");
      public static readonly Guid VoltageMinValueFPGAVCCAUX = new Guid("EDA905F0-08DE-4AE5-B852-BA7525FC2683");
      public static readonly Guid VoltageMaxValueFPGAVCCAUX = new Guid("711C40E6-289E-4FCA-9025-A1A3BDF9DA70");
      /// <summary>
      /// The 0108 and 0916 suffixes used on VCCA and VREF recur in
      /// TemperatureChannels0108CoreCurrent and TemperatureChannels0916CoreCurrent. These fields
      /// share only the naming; each holds its own value.
      /// </summary>
      public static readonly Guid VoltageCurrentValueVCCA0108 = new Guid("97F40AB6-C0E8-473F-9721-E9BC71EEC472");
      public static readonly Guid VoltageCurrentValueVCCA0916 = new Guid("BA51C133-B589-45FE-B238-ECAB039F663A");
      public static readonly Guid VoltageCurrentValueVREF0108 = new Guid("B645C091-D612-4518-8664-5D59F1CC4963");
      public static readonly Guid VoltageCurrentValueVREF0916 = new Guid("986AF8CC-9273-4DFD-9EF7-96240CCBB7E6");
      public static readonly Guid VoltageCurrentValue53VA = new Guid("5C195D44-2D88-4431-8899-C05617685D31");
      public static readonly Guid VoltageCurrentValue50VA = new Guid("D8CA607D-CD73-4714-8811-4A7B57F75579");
      public static readonly Guid VoltageCurrentValue33VA = new Guid("84F16E62-0363-4C60-A553-5820204999E4");
      public static readonly Guid VoltageCurrentValue18VA = new Guid("279F2F71-46C0-46AD-84A6-C5C9CCDFF20A");

      /// <summary>
      /// Temperature ids follow the same plain-Guid pattern as the voltage ids.
      /// TemperaturesProcessingBlock is not linked to XmxTemperatureProcessingBlock by any code
      /// here.
      /// </summary>
      public static readonly Guid TemperaturesProcessingBlock = new Guid("d7c6ee0a-7a35-4d6d-8847-63ab045cce66");
      public static readonly Guid TemperaturePpcCoreCurrent = new Guid("4b687625-69e9-426a-ae46-ec1922708b95");
      public static readonly Guid TemperatureFpgaCoreExternalCurrent = new Guid("5c9e47bd-f0e9-44e8-8b9f-6018d0081fed");
      public static readonly Guid TemperatureFpgaCoreInternalCurrent = new Guid("4449bbf5-9841-4b01-b8d8-6a6087f8358a");
      /// <summary>
      /// FpgaCore is the only temperature name with Min and Max ids next to its Current ids; the
      /// other temperature names here have Current only.
      /// </summary>
      public static readonly Guid TemperatureFpgaCoreMin = new Guid("4e0be81d-b521-4cd8-9259-ff75f222744d");
      public static readonly Guid TemperatureFpgaCoreMax = new Guid("cbc55593-7c0a-4dfb-8ad7-8c52d87b3a10");
      public static readonly Guid TemperatureChannels0108CoreCurrent = new Guid("de54aadd-e29f-4593-9eaf-081d3fd4b0c9");
      public static readonly Guid TemperatureChannels0916CoreCurrent = new Guid("cf3e9ab6-d88d-4a10-bf39-87cdc96adb45");
      public static readonly Guid TemperaturePpcTopBoardCurrent = new Guid("f17f7ff9-e6bf-47b7-9b40-f63e546a2fd0");
      public static readonly Guid TemperatureFpgaTopBoardCurrent = new Guid("d328f3a1-3ac7-4f88-a95c-7fbe57383fb5");
      public static readonly Guid TemperatureEthPhyTopBoardCurrent = new Guid("509d6bfa-6d39-45aa-9af4-2d924f072e69");
      public static readonly Guid TemperatureSramTopBoardCurrent = new Guid("ed29b230-5272-4f91-8c98-b0407016919c");
      public static readonly Guid TemperaturePpcBottomBoardCurrent = new Guid("14b6b30a-70b8-48bf-8a92-e3b486973fa2");
      public static readonly Guid TemperatureFpgaBottomBoardCurrent = new Guid("49d775b3-2e4d-41b2-bcd1-3a5b2a4b7f0c");

      /// <summary>
      /// Start of the boolean branch, linked to ConfigurationNodeTypeProvider.BooleanEntity. Each
      /// of the three boolean types after it lists only this field.
      /// </summary>
      public static readonly ConfigurationNodeType XmxBooleanEntity = new ConfigurationNodeType("34ed7378-dcfd-4981-a8cd-24d912ba9a09",
                                                                                                 new ConfigurationNodeType[]
                                                                                                 {
                                                                                                    ConfigurationNodeTypeProvider.BooleanEntity
                                                                                                 });
      /// <summary>
      /// Child of XmxBooleanEntity, two steps from ConfigurationNodeTypeProvider.BooleanEntity.
      /// </summary>
      public static readonly ConfigurationNodeType XmxAlarmBooleanEntity = new ConfigurationNodeType("e2d2276c-7f50-4c3a-a2a4-f24e63061537",
                                                                                                       new ConfigurationNodeType[]
                                                                                                       {
                                                                                                          XmxBooleanEntity
                                                                                                       });
      /// <summary>
      /// Same single link as XmxAlarmBooleanEntity, with its own id.
      /// </summary>
      public static readonly ConfigurationNodeType XmxSensorNokCheckBooleanEntity = new ConfigurationNodeType("f9379606-042e-4e11-8dd4-e3b48384df33",
                                                                                                          new ConfigurationNodeType[]
                                                                                                          {
                                                                                                             XmxBooleanEntity
                                                                                                          });
      /// <summary>
      /// Linked to XmxBooleanEntity directly rather than to XmxSensorNokCheckBooleanEntity, so the
      /// two check types are siblings, not parent and child.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDualSensorNokCheckBooleanEntity = new ConfigurationNodeType("894CEA51-14B4-4C3F-BA5B-BAF39F47E28C",
                                                                                                                     new ConfigurationNodeType[]
                                                                                                                     {
                                                                                                                        XmxBooleanEntity
                                                                                                                     });

      /// <summary>
      /// Start of the data-entity branch, linked to ConfigurationNodeTypeProvider.DataEntity. Every
      /// Xmx data entity below reaches it, either directly or through XmxStaticDataEntity,
      /// XmxCartesianPairDataEntity or XmxScalarDataEntity.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDataEntity = new ConfigurationNodeType("c5209f79-5bad-42b9-a09d-15bb969dd426",
                                                                                              new ConfigurationNodeType[]
                                                                                              {
                                                                                                 ConfigurationNodeTypeProvider.DataEntity
                                                                                              });
      /// <summary>
      /// Intermediate type that links XmxDataEntity and
      /// ConfigurationNodeTypeProvider.StaticDataEntity. The static-family entities that follow
      /// list it first and their own provider type second.
      /// </summary>
      public static readonly ConfigurationNodeType XmxStaticDataEntity = new ConfigurationNodeType("00000000-0000-0000-0000-000000000001",
                                                                                                    new ConfigurationNodeType[]
                                                                                                    {
                                                                                                       XmxDataEntity,
                                                                                                       ConfigurationNodeTypeProvider.StaticDataEntity
                                                                                                    });
      /// <summary>
      /// Scalar entity: XmxStaticDataEntity plus ConfigurationNodeTypeProvider.ScalarDataEntity.
      /// XmxMathFunctionDataEntity builds on this field.
      /// </summary>
      public static readonly ConfigurationNodeType XmxScalarDataEntity = new ConfigurationNodeType("00000000-0000-0000-0000-000000000002",
                                                                                                    new ConfigurationNodeType[]
                                                                                                    {
                                                                                                       XmxStaticDataEntity,
                                                                                                       ConfigurationNodeTypeProvider.ScalarDataEntity
                                                                                                    });
      /// <summary>
      /// Its array is identical to that of XmxScalarDataEntity, so the two differ in this class
      /// only by id. XmxScalarDataEntity itself is not among its links.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDeviceScalarDataEntity = new ConfigurationNodeType("00000000-0000-0000-0000-000000000003",
                                                                                                    new ConfigurationNodeType[]
                                                                                                    {
                                                                                                       XmxStaticDataEntity,
                                                                                                       ConfigurationNodeTypeProvider.ScalarDataEntity
                                                                                                    });
      /// <summary>
      /// Vector entity: XmxStaticDataEntity with ConfigurationNodeTypeProvider.VectorDataEntity.
      /// </summary>
      public static readonly ConfigurationNodeType XmxVectorDataEntity = new ConfigurationNodeType("00000000-0000-0000-0000-000000000004",
                                                                                                    new ConfigurationNodeType[]
                                                                                                    {
                                                                                                       XmxStaticDataEntity,
                                                                                                       ConfigurationNodeTypeProvider.VectorDataEntity
                                                                                                    });
      /// <summary>
      /// Eccentricity entity, in the same two-entry form, with
      /// ConfigurationNodeTypeProvider.EccentricityDataEntity as the provider link.
      /// </summary>
      public static readonly ConfigurationNodeType XmxEccentricityDataEntity = new ConfigurationNodeType("00000000-0000-0000-0000-000000000005",
                                                                                                          new ConfigurationNodeType[]
                                                                                                          {
                                                                                                             XmxStaticDataEntity,
                                                                                                             ConfigurationNodeTypeProvider.EccentricityDataEntity
                                                                                                          });
      /// <summary>
      /// Phasor entity in the same form, with PhasorDataEntity as the provider link.
      /// </summary>
      public static readonly ConfigurationNodeType XmxPhasorDataEntity = new ConfigurationNodeType("00000000-0000-0000-0000-000000000006",
                                                                                                    new ConfigurationNodeType[]
                                                                                                    {
                                                                                                       XmxStaticDataEntity,
                                                                                                       ConfigurationNodeTypeProvider.PhasorDataEntity
                                                                                                    });
      /// <summary>
      /// Frequency-line entity in the same form, with FrequencyLineDataEntity as the provider link.
      /// </summary>
      public static readonly ConfigurationNodeType XmxFrequencyLineDataEntity = new ConfigurationNodeType("00000000-0000-0000-0000-000000000007",
                                                                                                          new ConfigurationNodeType[]
                                                                                                          {
                                                                                                             XmxStaticDataEntity,
                                                                                                             ConfigurationNodeTypeProvider.FrequencyLineDataEntity
                                                                                                          });
      /// <summary>
      /// The field is named CartesianPair, but its provider link is
      /// ConfigurationNodeTypeProvider.CartesianDataEntity. XmxShaftCenterlineDataEntity builds on
      /// this field.
      /// </summary>
      public static readonly ConfigurationNodeType XmxCartesianPairDataEntity = new ConfigurationNodeType("00000000-0000-0000-0000-000000000008",
                                                                                                          new ConfigurationNodeType[]
                                                                                                          {
                                                                                                             XmxStaticDataEntity,
                                                                                                             ConfigurationNodeTypeProvider.CartesianDataEntity
                                                                                                          });
      /// <summary>
      /// Single link to XmxCartesianPairDataEntity. The path runs from shaft centerline to
      /// cartesian pair to static to data entity, which is three steps to XmxDataEntity and four to
      /// ConfigurationNodeTypeProvider.DataEntity.
      /// </summary>
      public static readonly ConfigurationNodeType XmxShaftCenterlineDataEntity = new ConfigurationNodeType("00000000-0000-0000-0000-000000000009",
                                                                                                             new ConfigurationNodeType[]
                                                                                                             {
                                                                                                                XmxCartesianPairDataEntity
                                                                                                             });
      /// <summary>
      /// First of the entities that skip XmxStaticDataEntity and list XmxDataEntity directly, here
      /// together with ConfigurationNodeTypeProvider.WaveformDataEntity.
      /// </summary>
      public static readonly ConfigurationNodeType XmxWaveformDataEntity = new ConfigurationNodeType("4059a81d-463c-45ec-8b3c-c5bad45bda3b",
                                                                                                          new ConfigurationNodeType[]
                                                                                                          {
                                                                                                             XmxDataEntity,
                                                                                                             ConfigurationNodeTypeProvider.WaveformDataEntity
                                                                                                          });
      /// <summary>
      /// Spectrum entity: XmxDataEntity plus ConfigurationNodeTypeProvider.SpectrumDataEntity.
      /// XmxFullSpectrumDataEntity and XmxMultiChannelSpectrumDataEntity carry the same two links,
      /// so the three spectrum types are told apart by id alone.
      /// </summary>
      public static readonly ConfigurationNodeType XmxSpectrumDataEntity = new ConfigurationNodeType("4aaca3a2-89ef-4202-aea5-e02897dc59bc",
                                                                                                        new ConfigurationNodeType[]
                                                                                                        {
                                                                                                           XmxDataEntity,
                                                                                                           ConfigurationNodeTypeProvider.SpectrumDataEntity
                                                                                                        });
      /// <summary>
      /// Orbit entity, linked to XmxDataEntity and ConfigurationNodeTypeProvider.OrbitDataEntity.
      /// XmxFilteredOrbitDataEntity links to this field.
      /// </summary>
      public static readonly ConfigurationNodeType XmxOrbitDataEntity = new ConfigurationNodeType("e16a056b-e2bb-4949-b07d-078f310c26b1",
                                                                                                        new ConfigurationNodeType[]
                                                                                                        {
                                                                                                           XmxDataEntity,
                                                                                                           ConfigurationNodeTypeProvider.OrbitDataEntity
                                                                                                        });
      /// <summary>
      /// Lists XmxDataEntity and XmxOrbitDataEntity. Since XmxOrbitDataEntity also lists
      /// XmxDataEntity, that type is reachable both in one step and in two. The provider
      /// OrbitDataEntity is reachable only through XmxOrbitDataEntity.
      /// </summary>
      public static readonly ConfigurationNodeType XmxFilteredOrbitDataEntity = new ConfigurationNodeType("951BDBC0-0C9A-49D1-89CE-43DE451B7324",
                                                                                                             new ConfigurationNodeType[]
                                                                                                             {
                                                                                                                XmxDataEntity, 
                                                                                                                XmxOrbitDataEntity 
                                                                                                             });
      /// <summary>
      /// Same array as XmxSpectrumDataEntity, though XmxSpectrumDataEntity itself is not among its
      /// links.
      /// </summary>
      public static readonly ConfigurationNodeType XmxFullSpectrumDataEntity = new ConfigurationNodeType("1ffb87cf-fa49-4318-80b1-04f94d21c4ba",
                                                                                                             new ConfigurationNodeType[]
                                                                                                             {
                                                                                                                XmxDataEntity,
                                                                                                                ConfigurationNodeTypeProvider.SpectrumDataEntity
                                                                                                             });
      /// <summary>
      /// SMax scalar: XmxDataEntity with ConfigurationNodeTypeProvider.ScalarDataEntity, bypassing
      /// XmxStaticDataEntity and XmxScalarDataEntity. XmxVMaxScalarDataEntity has the identical
      /// array.
      /// </summary>
      public static readonly ConfigurationNodeType XmxSMaxScalarDataEntity = new ConfigurationNodeType("b22c4aa9-db8a-40d1-8112-1f9d88b0a9bd",
                                                                                                          new ConfigurationNodeType[]
                                                                                                          {
                                                                                                             XmxDataEntity,
                                                                                                             ConfigurationNodeTypeProvider.ScalarDataEntity,
                                                                                                          });
      /// <summary>
      /// SMax vector, in the same shape with VectorDataEntity. It matches XmxVMaxVectorDataEntity
      /// except for the id.
      /// </summary>
      public static readonly ConfigurationNodeType XmxSMaxVectorDataEntity = new ConfigurationNodeType("39a76286-2006-4353-aa28-95c059a1151f",
                                                                                                          new ConfigurationNodeType[]
                                                                                                          {
                                                                                                             XmxDataEntity,
                                                                                                             ConfigurationNodeTypeProvider.VectorDataEntity,
                                                                                                          });
      /// <summary>
      /// VMax scalar, with the same links as XmxSMaxScalarDataEntity.
      /// </summary>
      public static readonly ConfigurationNodeType XmxVMaxScalarDataEntity = new ConfigurationNodeType("2cde618c-c932-4a9b-92f4-bf443d258d23",
                                                                                                          new ConfigurationNodeType[]
                                                                                                          {
                                                                                                             XmxDataEntity,
                                                                                                             ConfigurationNodeTypeProvider.ScalarDataEntity,
                                                                                                          });
      /// <summary>
      /// VMax vector, with the same links as XmxSMaxVectorDataEntity. The trailing commas in these
      /// four arrays add no element.
      /// </summary>
      public static readonly ConfigurationNodeType XmxVMaxVectorDataEntity = new ConfigurationNodeType("c83c74a5-e861-4bef-ba86-8b5d20b76755",
                                                                                                          new ConfigurationNodeType[]
                                                                                                          {
                                                                                                             XmxDataEntity,
                                                                                                             ConfigurationNodeTypeProvider.VectorDataEntity,
                                                                                                          });
      /// <summary>
      /// Lists XmxScalarDataEntity and also ConfigurationNodeTypeProvider.ScalarDataEntity, which
      /// XmxScalarDataEntity already lists, so the provider scalar type is reachable in one step
      /// and in two. Through XmxScalarDataEntity it also reaches XmxStaticDataEntity, which the
      /// SMax and VMax scalars do not.
      /// </summary>
      public static readonly ConfigurationNodeType XmxMathFunctionDataEntity = new ConfigurationNodeType("fc3284a0-69a2-4ebf-8ce0-cbc070a7b2c7",
                                                                                                             new ConfigurationNodeType[]
                                                                                                             {
                                                                                                                XmxScalarDataEntity,
                                                                                                                ConfigurationNodeTypeProvider.ScalarDataEntity,
                                                                                                             });
      /// <summary>
      /// Direct entity: XmxDataEntity plus ConfigurationNodeTypeProvider.WaveformDataEntity, the
      /// same links as XmxWaveformDataEntity.
      /// </summary>
      public static readonly ConfigurationNodeType XmxDirectDataEntity = new ConfigurationNodeType("d93b5fbe-dcaa-4f9a-afd0-92ce6cc6daed",
                                                                                                      new ConfigurationNodeType[]
                                                                                                      {
                                                                                                         XmxDataEntity,
                                                                                                         ConfigurationNodeTypeProvider.WaveformDataEntity
                                                                                                      });
      /// <summary>
      /// Third spectrum-shaped entity, with the same two links as XmxSpectrumDataEntity and
      /// XmxFullSpectrumDataEntity.
      /// </summary>
      public static readonly ConfigurationNodeType XmxMultiChannelSpectrumDataEntity = new ConfigurationNodeType("45f3eae7-f6a8-4327-a1d9-ecf46e040b4d",
                                                                                                                      new ConfigurationNodeType[] 
                                                                                                                      {
                                                                                                                         XmxDataEntity, 
                                                                                                                         ConfigurationNodeTypeProvider.SpectrumDataEntity 
                                                                                                                      });

      /// <summary>
      /// Start of the alarm branch, linked to ConfigurationNodeTypeProvider.Alarm. Each of the four
      /// types after it lists only this field.
      /// </summary>
      public static readonly ConfigurationNodeType XmxFixedLimitAlarm = new ConfigurationNodeType("fcc1b1c3-c560-45e5-962a-9823afe51b1e",
                                                                                                    new ConfigurationNodeType[]
                                                                                                    {
                                                                                                       ConfigurationNodeTypeProvider.Alarm
                                                                                                    });
      /// <summary>
      /// Amplitude variant: one step to XmxFixedLimitAlarm and two steps to
      /// ConfigurationNodeTypeProvider.Alarm.
      /// </summary>
      public static readonly ConfigurationNodeType XmxAmplitudeFixedLimitAlarm = new ConfigurationNodeType("dd28d806-b720-4f30-8c93-55af1d1fa140",
                                                                                                                 new ConfigurationNodeType[]
                                                                                                                 {
                                                                                                                    XmxFixedLimitAlarm
                                                                                                                 });
      /// <summary>
      /// Phase variant, built like the amplitude alarm with its own id.
      /// </summary>
      public static readonly ConfigurationNodeType XmxPhaseFixedLimitAlarm = new ConfigurationNodeType("31ffbca0-a116-46af-8175-ff5bf2f8bc6a",
                                                                                                             new ConfigurationNodeType[]
                                                                                                             {
                                                                                                                XmxFixedLimitAlarm
                                                                                                             });
      /// <summary>
      /// Frequency variant of the fixed-limit alarm, with the same single link.
      /// </summary>
      public static readonly ConfigurationNodeType XmxFrequencyFixedLimitAlarm = new ConfigurationNodeType("a24d02ab-8da7-4df5-bad0-8f7ccf13306f",
                                                                                                                 new ConfigurationNodeType[]
                                                                                                                 {
                                                                                                                    XmxFixedLimitAlarm
                                                                                                                 });
      /// <summary>
      /// Despite the Adaptive name, it links to XmxFixedLimitAlarm exactly as the fixed-limit
      /// variants do, so these arrays give it no separate place in the alarm branch.
      /// </summary>
      public static readonly ConfigurationNodeType XmxAdaptiveMonitoringLimit = new ConfigurationNodeType("BA38EEBE-0867-4036-8C0C-02AF68D0BF1B", 
                                                                                                                 new ConfigurationNodeType[]
                                                                                                                 {
                                                                                                                    XmxFixedLimitAlarm
                                                                                                                 });

      /// <summary>
      /// Standalone type linked only to ConfigurationNodeTypeProvider.ScalarComponent; no other
      /// field in this class lists it.
      /// </summary>
      public static readonly ConfigurationNodeType XmxScalarComponent = new ConfigurationNodeType("30fd50b3-25cf-4840-87ae-019ef7c8104b",
                                                                                                     new ConfigurationNodeType[]
                                                                                                     {
                                                                                                        ConfigurationNodeTypeProvider.ScalarComponent
                                                                                                     });

      /// <summary>
      /// ContextualPointName values built from fixed Guids. They carry no ConfigurationNodeType
      /// links, and each is created once during type initialization, so every reader of the field
      /// gets the same instance.
      /// </summary>
      public static readonly ContextualPointName XProcessingBlockContextualPointName = new ContextualPointName(new Guid("5b151467-5f56-42b1-a78c-f4745ebe1c1b"));
      /// <summary>
      /// Y partner of XProcessingBlockContextualPointName. The X and Y fields come in three pairs,
      /// and each pair uses two distinct Guids.
      /// </summary>
      public static readonly ContextualPointName YProcessingBlockContextualPointName = new ContextualPointName(new Guid("5e165704-f33e-4294-8748-1de630270c8b"));
      /// <summary>
      /// X and Y pair for shaft relative vibration. No code in this class connects them to
      /// XmxShaftRelativeProcessingBlock.
      /// </summary>
      public static readonly ContextualPointName XShaftRelativeVibrationProcessingBlockContextualPointName = new ContextualPointName(new Guid("98258b0e-54b8-43ae-9a85-f4dcbc53064e"));
      public static readonly ContextualPointName YShaftRelativeVibrationProcessingBlockContextualPointName = new ContextualPointName(new Guid("98a34988-c012-4977-a407-56fdbf508ac2"));
      /// <summary>
      /// X and Y pair for bearing absolute vibration, built the same way as the other two pairs.
      /// </summary>
      public static readonly ContextualPointName XBearingAbsoluteVibrationProcessingBlockContextualPointName = new ContextualPointName(new Guid("fb466301-4140-4675-ae7f-8fcacd20220c"));
      public static readonly ContextualPointName YBearingAbsoluteVibrationProcessingBlockContextualPointName = new ContextualPointName(new Guid("d4f881fd-07e2-494c-8694-6763e6d93d0d"));

      /// <summary>
      /// Static constructor. Its body runs once, after every static field initializer above has
      /// completed, so all node types are built before these registrations happen. Declaring it
      /// also means the class initializes on the first access to any of its static members, not at
      /// an earlier time chosen by the runtime.
      /// </summary>
      static XmxConfigurationNodeTypeProvider()
      {
         // ResourceManager(Type) looks for resources named after the full name of
         // XmxConfigurationNodeTypeProvider in that type's assembly. Creating it does not load
         // them, so a missing resource set only shows up when a lookup is made.
         var usedResourceManager = new ResourceManager(typeof(XmxConfigurationNodeTypeProvider));

         // The one manager created above is passed to
         // LantariaResourceHelper.RegisterResourceProvider three times, once per id. All three
         // calls receive the same reference rather than separate managers.
         LantariaResourceHelper.RegisterResourceProvider("46482b28-9fd6-431b-8d39-c10eeb9f8f2b", usedResourceManager);
         // If this or either other registration throws, the exception escapes the static
         // constructor. Any later registrations in the body are skipped, and the class becomes
         // unusable through TypeInitializationException.
         LantariaResourceHelper.RegisterResourceProvider("9f25fdff-e2d6-4d35-bfad-0625df5adf59", usedResourceManager);
         // Third and last registration; once it returns, type initialization of the class is
         // complete.
         LantariaResourceHelper.RegisterResourceProvider("96a8329f-4597-411e-aa8f-6ce037e81758", usedResourceManager);
      }

      /// <summary>
      /// Has an empty body, but a first call is still an access to the class, so it triggers the
      /// static field initializers and the static constructor. Callers can use it to make the node
      /// types exist and the resource ids be registered at a point they choose. Later calls do
      /// nothing. Being internal, it is callable only from its own assembly or a friend assembly.
      /// </summary>
      internal static void Register()
      {
      }
   }
}
