/*
 * Defines success and failure result codes, numbered from 1, for data changes.
 */
namespace Lantaria.DataManagement.Hd.Xmc.Dto
{
    public class DataChangeStatusConstant
    {
    }

    public enum DataChangeResultType
    {
        Successed = 1,
        Failed = 2,
    }
}
