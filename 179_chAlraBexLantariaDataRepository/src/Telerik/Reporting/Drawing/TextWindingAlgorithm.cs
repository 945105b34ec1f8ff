/*
 * Stores integers in an array that doubles when full, and exposes the number added, reads by
 * position and a copy trimmed to that number.
 */
using System;

namespace Telerik.Reporting.Drawing
{
    internal class TextWindingAlgorithm
    {
        private int[] _points;
        private int _nextPtIdx;

        public int PointCount
        {
            get { return _nextPtIdx; }
        }

        [System.Runtime.CompilerServices.IndexerName("index")]
        public int this[int index]
        {
            get { return _points[index]; }
        }

        public TextWindingAlgorithm()
        {
            _points = new int[16];
        }

        public int AddPoint(int x)
        {
            // When full, capacity doubles: the starting 16 slots become 32 on the seventeenth add,
            // after the existing values are copied.
            if (_nextPtIdx == _points.Length)
            {
                int[] tempPoints = new int[_nextPtIdx * 2];
                Array.Copy(_points, 0, tempPoints, 0, _nextPtIdx);
                _points = tempPoints;
            }

            _points[_nextPtIdx] = x;
            // Returns the index the value was written to, then advances the count.
            return _nextPtIdx++;
        }

        public int[] ToArray()
        {
            // Copies only the added values, leaving out unused capacity.
            int[] tempPoints = new int[_nextPtIdx];
            Array.Copy(_points, 0, tempPoints, 0, _nextPtIdx);
            return tempPoints;
        }
    }
}
