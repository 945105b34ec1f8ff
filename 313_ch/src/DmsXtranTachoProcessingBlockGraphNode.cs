/*
 * Exposes a tacho processing block's input channel and ratio settings to the configurator's
 * binding layer. It builds on the generic processing-block node. RegisterProperties adds three
 * bindable properties after the inherited ones, and RegisterDependencies adds one dependency named
 * through StringTable. Each nested property class reads and writes one field of the block.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

internal class DmsXtranTachoProcessingBlockGraphNode : DmsXtranProcessingBlockGraphNode<DmsXtranTachoProcessingBlock>
{
	public const string INPUT_CHANNEL = "InputChannel";

	public const string TACHO_RATIO_DIVIDER = "TachoRatioDivider";

	public const string TACHO_RATIO_MULTIPLIER = "TachoRatioMultiplier";

	public DmsXtranTachoProcessingBlockGraphNode(DmsXtranTachoProcessingBlock serverProcessingBlock)
		: base(serverProcessingBlock)
	{
	}

	protected override void RegisterProperties()
	{
		base.RegisterProperties();
		RegisterProperty(new InputChannelProperty(this));
		RegisterProperty(new TachoRatioDividerProperty(this));
		RegisterProperty(new TachoRatioMultiplierProperty(this));
	}

	protected override void RegisterDependencies()
	{
		base.RegisterDependencies();
		// One dependency on top of the inherited ones; both names are StringTable lookups.
		RegisterDependency(StringTable.Get(52338), StringTable.Get(52322));
	}

	/// <summary>
	/// Binds the input channel as a DmsXtranTachoInputChannel value, passed through unchanged.
	/// </summary>
	private class InputChannelProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranTachoProcessingBlock, DmsXtranTachoInputChannel>
	{
		public InputChannelProperty(BaseConfiguratorGraphNode<DmsXtranTachoProcessingBlock> graphNode)
			: base(graphNode, StringTable.Get(52319))
		{
		}

		protected override DmsXtranTachoInputChannel GetValue(DmsXtranTachoProcessingBlock node)
		{
			return node.InputChannel;
		}

		protected override void SetValue(DmsXtranTachoProcessingBlock node, DmsXtranTachoInputChannel value)
		{
			node.InputChannel = value;
		}
	}

	/// <summary>
	/// Divider and multiplier are stored as separate ints. This class writes whatever value it
	/// receives, zero included, without checking it.
	/// </summary>
	private class TachoRatioDividerProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranTachoProcessingBlock, int>
	{
		public TachoRatioDividerProperty(BaseConfiguratorGraphNode<DmsXtranTachoProcessingBlock> graphNode)
			: base(graphNode, StringTable.Get(52300))
		{
		}

		protected override int GetValue(DmsXtranTachoProcessingBlock node)
		{
			return node.TachoRatioDivider;
		}

		protected override void SetValue(DmsXtranTachoProcessingBlock node, int value)
		{
			node.TachoRatioDivider = value;
		}
	}

	/// <summary>
	/// Binds TachoRatioMultiplier, the counterpart of the divider, with the same pass-through read
	/// and write.
	/// </summary>
	private class TachoRatioMultiplierProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranTachoProcessingBlock, int>
	{
		public TachoRatioMultiplierProperty(BaseConfiguratorGraphNode<DmsXtranTachoProcessingBlock> graphNode)
			: base(graphNode, StringTable.Get(52414))
		{
		}

		protected override int GetValue(DmsXtranTachoProcessingBlock node)
		{
			return node.TachoRatioMultiplier;
		}

		protected override void SetValue(DmsXtranTachoProcessingBlock node, int value)
		{
			node.TachoRatioMultiplier = value;
		}
	}
}
