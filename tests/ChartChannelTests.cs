/*
 * Checks that ChartChannel keeps only the newest histories up to HistoryCountMax and reports
 * stored values divided by 10^Scale.
 */
using System.Collections.Generic;
using CyleMex.Controls;
using Xunit;

namespace CyleMex.Tests
{
    public class ChartChannelTests
    {
        [Fact]
        public void AddPointsKeepsNewestHistoriesAndScalesValues()
        {
            int max = ChartChannel.HistoryCountMax;
            // HistoryCountMax is static, so the old value is saved here and restored in finally to
            // keep other tests unaffected.
            ChartChannel.HistoryCountMax = 2;
            try
            {
                var channel = new ChartChannel { Scale = 2 };
                channel.AddPoints(new List<int> { 1 });
                channel.AddPoints(new List<int> { 2 });
                channel.AddPoints(new List<int> { 1234, 5 });

                Assert.Equal(2, channel.HistoryCount);
                Assert.Equal(12.34, channel.GetHistoryValue(0, 0));
                // Index 0 is the newest frame and index 1 the one before; the first frame, beyond
                // the limit of two, reads 0.
                Assert.Equal(0.02, channel.GetHistoryValue(1, 0));
                Assert.Equal(0, channel.GetHistoryValue(2, 0));
                Assert.Empty(channel.GetHistory(-1));
            }
            finally
            {
                ChartChannel.HistoryCountMax = max;
            }
        }
    }
}
