/*
 * Internal value type holding two integers, copied whenever it is assigned or passed.
 */
namespace Lantaria.Client.DataInterfaces.Winform.Hda
{
    internal struct ExecuteProcessResult
    {
        public int FirstValue;

        public int SecondValue;
    }
}
