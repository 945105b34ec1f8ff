/*
 * Holds the values needed to draw one state item: its begin and end time stamps, whether it is
 * closed, its index and its tooltip text. All values are set once in the constructor and are
 * read-only.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public class StateItemDrawInfo
    {
        public DateTime TimeStampBegin { get; }

        public DateTime TimeStampEnd { get; }

        public bool IsClosed { get; }

        public int Index { get; }

        public string TooltipText { get; }

        public StateItemDrawInfo(DateTime timeStampBegin, DateTime timeStampEnd, bool isClosed, string tooltipText, int index)
        {
            TimeStampEnd = timeStampEnd;
            TimeStampBegin = timeStampBegin;
            IsClosed = isClosed;
            Index = index;
            TooltipText = tooltipText;
        }
    }
}
