/*
 * Resource token lookups that register the id tokens under "ResourceId" and skip parent-id tokens.
 */
using DevExpress.XtraScheduler.Native;
namespace DevExpress.Web.ASPxScheduler.Internal {
    #region ASPxResourceMappingsTokenInfos
    public class ASPxResourceMappingsTokenInfos : ResourceMappingsTokenInfos {
        protected internal override void AddIdTokenInfoDictionary() {
            this.Add("ResourceId", CreateIdTokenInfoDictionary());
        }
        /// <summary>
        /// One TokenInfo is shared by the keys "resource", "resourceId" and "id", so the synonyms
        /// appended once apply to all three keys.
        /// </summary>
        protected internal override TokenInfoDictionary CreateIdTokenInfoDictionary() {
            TokenInfoDictionary result = new TokenInfoDictionary();
            TokenInfo ti = new TokenInfo();
            AppendResourceSynonymsAsAttendants(ti);
            result.Add("resource", ti);
            result.Add("resourceId", ti);
            result.Add("id", ti);
            return result;
        }
        protected internal override void AddParentIdTokenInfoDictionary() {
        }
    }
    #endregion
}
