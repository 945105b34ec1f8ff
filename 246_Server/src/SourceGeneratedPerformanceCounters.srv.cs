using System;

internal static partial class SourceGeneratedPerformanceCounters
{
    private const String BASE_LANTARIA_CATEGORY_NAME = CATEGORY_BASE_NAME;
}
