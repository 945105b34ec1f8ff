/*
 * Holds four load figures, a dynamic and a static load plus an overhead for each, and offers two
 * ways to total them. The + operator returns a new instance, while Add accumulates into the
 * existing one. Sum starts from an all-zero instance and adds every element, so an empty sequence
 * yields all zeros.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataHandling;

public class PerformanceLoadData
{
    public double DynamicDataLoad { get; set; }
    public double StaticDataLoad { get; set; }
    public double DynamicDataLoadOverhead { get; set; }
    public double StaticDataLoadOverhead { get; set; }

    public PerformanceLoadData() 
        : this(0.0, 0.0, 0.0, 0.0)
    {
    }

    public PerformanceLoadData(double dynamicDataLoad, double staticDataLoad)
        : this(dynamicDataLoad, staticDataLoad, 0.0, 0.0)
    {
    }

    public PerformanceLoadData(double dynamicDataLoad, 
                               double staticDataLoad, 
                               double dynamicDataLoadOverhead, 
                               double staticDataLoadOverhead)
    {
        DynamicDataLoad = dynamicDataLoad;
        StaticDataLoad = staticDataLoad;
        DynamicDataLoadOverhead = dynamicDataLoadOverhead;
        StaticDataLoadOverhead = staticDataLoadOverhead;
    }

    /// <summary>
    /// Example: (dynamic 1, static 2) + (dynamic 3, static 4) gives dynamic 4 and static 6, with
    /// overheads 0. Neither operand is changed.
    /// </summary>
    public static PerformanceLoadData operator +(PerformanceLoadData data1, PerformanceLoadData data2)
    {
        return new PerformanceLoadData(data1.DynamicDataLoad + data2.DynamicDataLoad,
            data1.StaticDataLoad + data2.StaticDataLoad,
            data1.DynamicDataLoadOverhead + data2.DynamicDataLoadOverhead,
            data1.StaticDataLoadOverhead + data2.StaticDataLoadOverhead);
    }

    /// <summary>
    /// Mutates this instance in place, adding each of the four fields for every item.
    /// </summary>
    public void Add(IEnumerable<PerformanceLoadData> loadData)
    {
        foreach (var item in loadData)
        {
            StaticDataLoad += item.StaticDataLoad;
            DynamicDataLoad += item.DynamicDataLoad;
            StaticDataLoadOverhead += item.StaticDataLoadOverhead;
            DynamicDataLoadOverhead += item.DynamicDataLoadOverhead;
        }
    }
}

public static class PerformanceLoadDataExtension
{
    public static PerformanceLoadData Sum(this IEnumerable<PerformanceLoadData> datas)
    {
        var sum = new PerformanceLoadData();
        sum.Add(datas);
        return sum;
    }
}
