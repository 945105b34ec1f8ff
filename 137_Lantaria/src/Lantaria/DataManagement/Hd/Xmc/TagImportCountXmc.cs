/*
 * Exposes a read endpoint that returns import counts for one tag and period, bucketed by the
 * requested time unit. It carries authorize attributes for both DataParsing read and Pipeline
 * read, and it runs inside a forced process scope. The criteria are mapped into a TagParameter and
 * passed to a stored procedure through the repository resolved from the container. The result, or
 * a caught ExceptionBox, is packed into the response.
 */
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using RalroRen;
using RalroRen.Configuration;
using Lantaria.DataManagement.Hd.Xmc.Dto;
using Lantaria.DataRepository.Hd.Torleto;
using Lantaria.Logging;
using Lantaria.Meta;
using Lantaria.Web.Filter;

namespace Lantaria.DataManagement.Hd.Xmc
{
    [RoutePrefix("api/taginportcount")]
    public class TagImportCountXmc : ApiController
    {
        [LobLog(DisableWriteRequestInfo = false)]
        [HttpGet]
        [Route("getbyday")]
        [ModuleAuthorize("DataParsing", "Read")]
        [ModuleAuthorize("Pipeline", "Read")]
        [CreateProcessScope(ProcessBusinessName = ProcessProperties.ScopeDataParsingProcessName, Force = true)]
        public async Task<HttpResponseMessage> TagImportCountGetByDayAsync([FromUri] TagImportCountCriteriaDto criteriaDto)
        {
            HttpResponseMessage response = null;

            try
            {
                var codeConfig = NamedConfigurationUnity.Create("database.lantaria.dm"); //初始化数据管理的链接字符串
                // The TagParameter built below takes TimeUnit from DataUnit, which replaces its
                // "Hour" default; an omitted DataUnit therefore reaches the procedure as "Day".
                var repo = ObjectContainer.Resolve<ILantariaDmRepository<TagImportCountDto, TagParameter>>();
                // TagId, YearMonth and DataUnit are copied from the criteria.
                var data = await repo.ExecuteSprocAsync<TagParameter>
                (
                    ProcNameConstant.tag_get_import_count_by_day,
                    new TagParameter
                    {
                        TagId = criteriaDto.TagId,
                        YearMonth = criteriaDto.YearMonth,
                        TimeUnit = criteriaDto.DataUnit
                    }
                );
                
                response = ResponseUtil.Pack(data);
            }
            catch (ExceptionBox ex)
            {
                // Only ExceptionBox is converted into a response here; other exceptions propagate.
                response = ResponseUtil.PackException(response, ex);
            }

            return response;
        }
    }
}
