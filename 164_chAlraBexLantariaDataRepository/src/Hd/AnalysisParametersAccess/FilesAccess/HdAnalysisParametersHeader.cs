/*
 * Header for HD analysis parameters files, adding nothing to the base header.
 */
using System;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.AnalysisParametersAccess.FilesAccess
{
    public class HdAnalysisParametersHeader : HdHeader
    {
        /// <summary>
        /// No revision is passed, so the inherited Revision stays null.
        /// </summary>
        public HdAnalysisParametersHeader(Guid fileTypeIdentifier, Version fileVersion)
            : base(fileTypeIdentifier, fileVersion)
        {
        }
    }
}
