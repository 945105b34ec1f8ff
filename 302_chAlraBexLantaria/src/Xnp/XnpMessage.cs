using System;
using System.Collections.ObjectModel;

namespace ch.AlraBex.Lantaria.Xnp
{
	public abstract class XnpMessage
	{
		public const uint START_PATTERN = 0x00504E58;

		public byte Version { get; protected set; }

		public ushort CommandResponseId { get; set; }

		public uint SequenceId { get; set; }

		public XnpSectionCollection Sections { get; set; }

		public bool Has8BitSection => Sections.Contains(XnpWordSize.Word8);

		public bool Has16BitSection => Sections.Contains(XnpWordSize.Word16);

		public bool Has32BitSection => Sections.Contains(XnpWordSize.Word32);

		public bool Has64BitSection => Sections.Contains(XnpWordSize.Word64);

		public bool Has128BitSection => Sections.Contains(XnpWordSize.Word128);

		public abstract uint PayloadLength { get; }

		public abstract bool IsLastMessage { get; }

		internal abstract bool IsProcessingMessage { get; }

		protected XnpMessage()
		{
			Sections = new XnpSectionCollection();
		}

		public abstract bool NeedToBeFragmented();

		public abstract ReadOnlyCollection<XnpMessage> Fragment();

		public byte[] ToBinary()
		{
			return ConvertToBinary();
		}

		internal abstract void CheckGlobalStatuses(XnpMessage request);

		protected abstract byte[] ConvertToBinary();
	}
}
