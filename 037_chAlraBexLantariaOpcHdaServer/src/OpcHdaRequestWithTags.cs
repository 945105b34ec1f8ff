/*
 * Extends the base request with the array of tags that tag-based reads and advises operate on.
 */
using System;

namespace ch.AlraBex.Lantaria.OpcHda.Server
{
    internal abstract class OpcHdaRequestWithTags : OpcHdaRequest
    {
        public OpcHdaTag[] OpcHdaTags { get; }

        protected OpcHdaRequestWithTags(Guid requestId, int opcHdaClientTransactionId, int cancelId,
            OpcHdaTag[] opcHdaTags, int[] errors) : base(requestId, opcHdaClientTransactionId, cancelId, errors)
        {
            OpcHdaTags = opcHdaTags;
        }
    }
}
