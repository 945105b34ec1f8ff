using System;

namespace ZalsaNex.BELREVIA
{
    /// <summary>
    /// 测点跨点映射结构定义。
    /// </summary>
    /// <remarks>
    /// 这个结构用于记录测点中跨点映射配置的结构信息。
    /// </remarks>
    internal struct PointCrossMap
    {
        /// <summary>
        /// 引射开始的测点索引，从1开始。
        /// </summary>
        public Int32 StartIndex;
        /// <summary>
        /// 引射结束的测点索引，从1开始。
        /// </summary>
        public Int32 EndIndex;
    }
}
