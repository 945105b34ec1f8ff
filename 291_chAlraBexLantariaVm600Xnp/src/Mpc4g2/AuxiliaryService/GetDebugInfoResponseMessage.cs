using System;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.AuxiliaryService
{
	public class GetDebugInfoResponseMessage : XnpMessage
	{

		private readonly byte[] _tarGzFile;

		/// <summary>Compressed debug info archive data</summary>
		/// <exception cref="T:System.InvalidOperationException">
		/// Thrown if <see cref="P:XnpMessage.StatusId" /> != <see cref="F:XnpStatusId.Success" />
		/// </exception>
		public byte[] TagGzFile
		{
			get
			{
				if (StatusId == (ushort)XnpStatusId.Success)
				{
					return _tarGzFile;
				}
				throw new InvalidOperationException(Resources.UnsuccessfulMessageDebugInfo);
			}
		}

		/// <summary>Initializes a new instance of the <see cref="T:GetDebugInfoResponseMessage" /> class.</summary>
		/// <param name="hasMoreFragment">Indicates if message of identical Command Response Id follows.</param>
		/// <param name="statusId">15-bit status code indicating executed command's success or failure</param>
		/// <param name="sectionCollection">A list of sections the current message contains. It could be null if no section is included.</param>
		public GetDebugInfoResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = 0x3004;
			// On Success the byte section must exist: the indexer is used without a Contains
			// check.
			if (StatusId == (ushort)XnpStatusId.Success)
			{
				_tarGzFile = sectionCollection[XnpWordSize.Word8].Data;
			}
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new GetDebugInfoResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}
