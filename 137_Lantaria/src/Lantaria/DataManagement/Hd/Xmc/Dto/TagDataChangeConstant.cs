/*
 * Declares a class with no members in the DTO namespace.
 */
namespace Lantaria.DataManagement.Hd.Xmc.Dto
{
    public class TagDataChangeConstant
    {
    }
}
