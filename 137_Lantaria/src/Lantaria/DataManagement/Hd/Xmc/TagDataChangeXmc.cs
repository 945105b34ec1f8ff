/*
 * Exposes a read endpoint that returns data-change counts for a set of tags in one period. It
 * requires DataChange read permission and runs inside a forced process scope. It resolves the
 * data-management repository from the container and passes the tag ids and period straight to a
 * stored procedure. The procedure's result is packed into the HTTP response; a caught ExceptionBox
 * is packed instead.
 */
using System;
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
    [RoutePrefix("api/tagdatachange")]
    public class TagDataChangeXmc : ApiController
    {
        [LobLog(DisableWriteRequestInfo = false)]
        [HttpGet]
        [Route("countbyyearmonthwithcondition")]
        [ModuleAuthorize("DataChange", "Read")]
        [CreateProcessScope(ProcessBusinessName = ProcessProperties.ScopeDataChangeProcessName, Force = true)]
        public async Task<HttpResponseMessage> TagDatachaneGetCountByYearMonthWithConditionAync([FromUri] DataChangeConditionDto tagDataChangeCommandDto)
        {
            HttpResponseMessage response = null;
            try
            {
                // Only TagIds and YearMonth are forwarded, and they are passed unchanged.
                var command = new { TagIds = tagDataChangeCommandDto.TagIds, YearMonth = tagDataChangeCommandDto.YearMonth };
                var repo = ObjectContainer.Resolve<ILantariaDmRepository<TagDataChangeCountDto, object>>();
                var result = await repo.ExecuteSprocAsync(
                    ProcNameConstant.tag_getdatachange_count_by_yearmonth_with_condition, command);

                response = ResponseUtil.Pack(result);
            }
            catch (ExceptionBox ex)
            {
                // Other exception types are not caught here and propagate to the caller.
                response = ResponseUtil.PackException(response, ex);
            }

            return response;
        }
    }
}
