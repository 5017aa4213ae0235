/*
 * Keeps the last 200 frame samples in a ring buffer and reports their average once at least ten
 * have been recorded.
 */
using System.Collections.Generic;

namespace Brirerix.metrics.fps
{
    public class FpsStatProxy
    {
        private const int MIN = 10;
        private int _index;
        private int[] _value = new int[200];

        public void AddFps(int fpsMs)
        {
            // Non-positive samples are stored as 1, so every written slot counts in Check, while
            // slots never written stay 0 and are skipped.
            _value[_index] = fpsMs > 0 ? fpsMs : 1;
            _index++;
            if (_index >= _value.Length)
            {
                _index = 0;
            }
        }

        public int Check()
        {
            List<int> list = new List<int>();
            foreach (var i in _value)
            {
                if(i <= 0)
                    continue;
                list.Add(i);
            }

            // With fewer than MIN samples the result is 0.
            if (list.Count < MIN)
            {
                return 0;
            }

            return Mat.Avg(list.ToArray(), 2);
        }
    }
}
