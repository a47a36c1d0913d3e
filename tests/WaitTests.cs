/*
 * Checks that the two LDCMDS32 wait calls last at least as long as asked; only lower bounds are
 * tested.
 */
using System.Diagnostics;
using Xunit;

namespace FireWorksSimulator.Tests
{
    public class WaitTests
    {
        [Fact]
        public void DelayWaitsAtLeastTheGivenMilliseconds()
        {
            float delayTime = 200f;
            Stopwatch watch = Stopwatch.StartNew();
            LDCMDS32.Delay(ref delayTime);
            Assert.True(watch.ElapsedMilliseconds >= 200, "waited " + watch.ElapsedMilliseconds + " ms");
        }

        [Fact]
        public void WaitNTenthsWaitsAtLeastTheGivenTenths()
        {
            int tenths = 3;
            Stopwatch watch = Stopwatch.StartNew();
            // The count is in tenths of a second, so 3 must take 300 ms or more.
            LDCMDS32.WaitNTenths(ref tenths);
            Assert.True(watch.ElapsedMilliseconds >= 300, "waited " + watch.ElapsedMilliseconds + " ms");
        }
    }
}
