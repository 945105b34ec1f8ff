/*
 * Records how one configuration node was matched and turns that record into a message with a
 * severity. A caller builds it with the node's id, the original node if known, the node it was
 * matched to and the matching type, then adds usage texts through AddUsage. GetResultInfo reads
 * all of these to take a severity from the matching type's GetResult extension and a resource
 * message filled with a node hierarchy and the joined usages. Usages can still be added after a
 * result was built, and the next call then includes them.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Matching;

public class ConfigurationNodeMatchingInfo
{
    /// <summary>
    /// Placed between usages when they are joined, so usages "Pump A" and "Pump B" become "Pump A,
    /// Pump B" in the message.
    /// </summary>
    private const string USAGES_TEXT_SEPARATOR = ", ";

    /// <summary>
    /// Kept apart from OriginalConfigurationNode so the None message can still name the node by id
    /// when the node itself is null.
    /// </summary>
    public Guid OriginalConfigurationNodeId { get; }

    public IConfigurationNode? OriginalConfigurationNode { get; }

    /// <summary>
    /// May be null; every formatter that describes this node then fills its placeholder with an
    /// empty string instead of throwing.
    /// </summary>
    public IConfigurationNode? CorrespondingConfigurationNode { get; }

    public ConfigurationNodeMatchingType MatchingType { get; }

    public ConfigurationNodeMatchingInfo(Guid originalConfigurationNodeId,
        IConfigurationNode? originalConfigurationNode,
        IConfigurationNode? correspondingConfigurationNode, ConfigurationNodeMatchingType matchingType)
    {
        MatchingType = matchingType;
        CorrespondingConfigurationNode = correspondingConfigurationNode;
        OriginalConfigurationNode = originalConfigurationNode;
        OriginalConfigurationNodeId = originalConfigurationNodeId;
    }

    /// <summary>
    /// Initialized before the constructor body runs even though it is declared after it, so
    /// AddUsage works right after construction. Insertion order is kept and becomes the order in
    /// the message.
    /// </summary>
    private readonly List<string> _usages = [];
    /// <summary>
    /// Returns the list itself typed as a sequence, not a copy, so usages added later show through
    /// a reference obtained earlier.
    /// </summary>
    public IEnumerable<string> Usages => _usages;

    public void AddUsage(string usage)
    {
        // Duplicates are dropped using the default string equality, which is ordinal and
        // case-sensitive: adding "Pump A" twice keeps one entry, while "pump a" would be kept as a
        // second one.
        if (_usages.Contains(usage))
        {
            return;
        }

        _usages.Add(usage);
    }

    public ResultInfo GetResultInfo()
    {
        // GetResult runs before the text switch, so an undefined enum value throws there, with the
        // parameter name, before this switch's own default arm is reached.
        Result result = MatchingType.GetResult();
        // Each defined matching type has its own formatter below. All but None describe the
        // corresponding node: SingleInMachineryView, SingleInMachineryViewWithSameId and
        // MultipleInMachineryView use the machinery view, and the four hardware-view types use the
        // hardware view. A new matching type needs an arm here and in GetResult.
        string text = MatchingType switch
                      {
                              ConfigurationNodeMatchingType.None   => GetTextForNoneMatching(),
                              ConfigurationNodeMatchingType.SingleInMachineryView
                                      => GetTextForSingleInMachineryViewMatching(),
                              ConfigurationNodeMatchingType.SingleInMachineryViewWithSameId
                                      => GetTextForSingleInMachineryViewWithTheSameIdMatching(),
                              ConfigurationNodeMatchingType.SingleInHardwareViewNoneInMachineryView
                                      => GetTextForSingleInHardwareViewNoneInMachineryViewMatching(),
                              ConfigurationNodeMatchingType.SingleInHardwareViewMultipleInMachineryView
                                      => GetTextForSingleInHardwareViewMultipleInMachineryViewMatching(),
                              ConfigurationNodeMatchingType.SingleInHardwareViewWithId
                                      => GetTextForHardwareViewWithIdMatching(),
                              ConfigurationNodeMatchingType.MultipleInHardwareView
                                      => GetTextForMultipleInHardwareViewMatching(),
                              ConfigurationNodeMatchingType.MultipleInMachineryView
                                      => GetTextForMultipleInMachineryViewMatching(),
                              _ => throw new ArgumentOutOfRangeException()
                      };

        return new ResultInfo(text, result);

        // The local functions read the instance's usages and nodes directly, so the text reflects
        // the state at the moment GetResultInfo runs. With no usages, the joined text is an empty
        // string.
        string GetUsagesText()
        {
            return string.Join(USAGES_TEXT_SEPARATOR, _usages);
        }

        // Only this case falls back to the id. When the original node is missing, the message uses
        // the id-only resource with the Guid in its default hyphenated format; otherwise it shows
        // the original node's hardware-view hierarchy.
        string GetTextForNoneMatching()
        {
            if (OriginalConfigurationNode == null)
            {
                return string.Format(ch.AlraBex.Lantaria.Properties.Resources.MatchingResultMessage_None_OnlyId,
                                     OriginalConfigurationNodeId, GetUsagesText());
            }

            // Only the returned string is used; the out value is discarded. The flag and trailing
            // arguments are the same fixed values that GetCorrespondingConfigurationNodeHierarchy
            // passes.
            string originalConfigurationNodeHierarchy = OriginalConfigurationNode
                                                      .GetStringHierarchy(ConfigurationView.Hardware, false, false, false,
                                                                          out _, false, null, null);

            return string.Format(ch.AlraBex.Lantaria.Properties.Resources.MatchingResultMessage_None,
                                 originalConfigurationNodeHierarchy, GetUsagesText());
        }

        string GetTextForSingleInMachineryViewMatching()
        {
            string correspondingConfigurationNodeInMachineryViewHierarchy =
                    GetCorrespondingConfigurationNodeHierarchy(ConfigurationView.Machinery);

            return string.Format(ch.AlraBex.Lantaria.Properties.Resources
                                                   .MatchingResultMessage_SingleInMachineryView,
                                 correspondingConfigurationNodeInMachineryViewHierarchy,
                                 GetUsagesText());
        }

        string GetTextForSingleInMachineryViewWithTheSameIdMatching()
        {
            string correspondingConfigurationNodeInMachineryViewHierarchy =
                    GetCorrespondingConfigurationNodeHierarchy(ConfigurationView.Machinery);

            return string.Format(ch.AlraBex.Lantaria.Properties.Resources
                                                   .MatchingResultMessage_SingleInMachineryViewWithSameId,
                                 correspondingConfigurationNodeInMachineryViewHierarchy,
                                 GetUsagesText());
        }

        string GetTextForSingleInHardwareViewNoneInMachineryViewMatching()
        {
            string correspondingConfigurationNodeInHardwareViewHierarchy =
                    GetCorrespondingConfigurationNodeHierarchy(ConfigurationView.Hardware);

            return string.Format(ch.AlraBex.Lantaria.Properties.Resources
                                                   .MatchingResultMessage_SingleInHardwareViewNoneInMachineryView,
                                 correspondingConfigurationNodeInHardwareViewHierarchy,
                                 GetUsagesText());
        }

        string GetTextForSingleInHardwareViewMultipleInMachineryViewMatching()
        {
            string correspondingConfigurationNodeInHardwareViewHierarchy =
                    GetCorrespondingConfigurationNodeHierarchy(ConfigurationView.Hardware);

            return string.Format(ch.AlraBex.Lantaria.Properties.Resources
                                                   .MatchingResultMessage_SingleInHardwareViewMultipleInMachineryView,
                                 correspondingConfigurationNodeInHardwareViewHierarchy,
                                 GetUsagesText());
        }

        string GetTextForHardwareViewWithIdMatching()
        {
            string correspondingConfigurationNodeInHardwareViewHierarchy =
                    GetCorrespondingConfigurationNodeHierarchy(ConfigurationView.Hardware);

            return string.Format(ch.AlraBex.Lantaria.Properties.Resources
                                                   .MatchingResultMessage_SingleInHardwareViewWithId,
                                 correspondingConfigurationNodeInHardwareViewHierarchy,
                                 GetUsagesText());
        }

        string GetTextForMultipleInHardwareViewMatching()
        {
            string correspondingConfigurationNodeInHardwareViewHierarchy =
                    GetCorrespondingConfigurationNodeHierarchy(ConfigurationView.Hardware);

            return string.Format(ch.AlraBex.Lantaria.Properties.Resources
                                                   .MatchingResultMessage_MultipleInHardwareView,
                                 correspondingConfigurationNodeInHardwareViewHierarchy,
                                 GetUsagesText());
        }

        string GetTextForMultipleInMachineryViewMatching()
        {
            string correspondingConfigurationNodeInMachineryViewHierarchy =
                    GetCorrespondingConfigurationNodeHierarchy(ConfigurationView.Machinery);

            return string.Format(ch.AlraBex.Lantaria.Properties.Resources
                                                   .MatchingResultMessage_MultipleInMachineryView,
                                 correspondingConfigurationNodeInMachineryViewHierarchy,
                                 GetUsagesText());
        }
    }

    /// <summary>
    /// Shared by every formatter except None. The null-conditional call combined with ?? turns a
    /// missing corresponding node into an empty string, so a message is still produced with an
    /// empty hierarchy part.
    /// </summary>
    private string GetCorrespondingConfigurationNodeHierarchy(ConfigurationView configurationView)
    {
        return CorrespondingConfigurationNode?.GetStringHierarchy(configurationView, false, false, false,
                                                                  out _, false, null, null) ?? string.Empty;
    }
}
