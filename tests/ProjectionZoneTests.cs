/*
 * Pins the marshalled layout of LDCMDS32.ProjectionZone, so the native image keeps its size and
 * field offsets.
 */
using System.Runtime.InteropServices;
using Xunit;

namespace FireWorksSimulator.Tests
{
    public class ProjectionZoneTests
    {
        [Fact]
        public void NativeImageKeepsTheDocumentedSizeAndOffsets()
        {
            System.Type zone = typeof(LDCMDS32.ProjectionZone);
            Assert.Equal(21400, Marshal.SizeOf(zone));
            Assert.Equal(180, (int)Marshal.OffsetOf(zone, "Name1"));
            Assert.Equal(204, (int)Marshal.OffsetOf(zone, "DMXShutterChannel"));
            Assert.Equal(208, (int)Marshal.OffsetOf(zone, "Reserved196"));
            // These offsets give 16900 bytes of correction data (404 to 17304) and 4096 bytes of
            // protection data up to 21400.
            Assert.Equal(404, (int)Marshal.OffsetOf(zone, "GeometricCorrectionData"));
            Assert.Equal(17304, (int)Marshal.OffsetOf(zone, "ProtectionZoneData"));
        }
    }
}
