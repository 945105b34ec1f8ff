/*
 * Defines a small internal value type that holds two public integer fields.
 */
namespace Lantaria.Common.PostProcessing
{
    internal struct PostRegisterConfiguration
    {
        public int First;

        public int Second;
    }

}
