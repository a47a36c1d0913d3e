/*
 * Exercises the frame, colour-register, projection-zone and session calls of LDCMDS32 in a running
 * session, reading results back through the same shared static buffers the calls write from. Every
 * test starts from the constructor's session on working frame 0, and Dispose ends it.
 * WriteWorkingFrame fills LDpt and LDfr and writes them; ReadWorkingFrame clears both and returns
 * the frame as coordinate triples.
 */
using System;
using Xunit;

namespace FireWorksSimulator.Tests
{
    // Jobs that reach the board, run against the stand-in library built from stubs/LD2000.c.
    public class DeviceTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh session; a nonzero
        /// status here fails the test before its body runs.
        /// </summary>
        public DeviceTests()
        {
            LDCMDS32.InitialQMCheck(ref LDCMDS32.Status);
            LDCMDS32.BeginSession(4, 100, 0, 1, ref LDCMDS32.Status);
            Assert.Equal(0, LDCMDS32.Status);
            LDCMDS32.SetWorkingScanners(LDCMDS32.scALL);
            LDCMDS32.SetWorkingFrame(0);
        }

        public void Dispose()
        {
            LDCMDS32.EndSession();
        }

        private static void WriteWorkingFrame(string note, params int[] xyz)
        {
            // Coordinates come as flat X, Y, Z triples; integer division drops a trailing partial
            // triple, and point i gets colour 100 + i.
            for (int i = 0; i < xyz.Length / 3; i++)
            {
                LDCMDS32.LDpt[i] = new LDCMDS32.lpt { X = xyz[3 * i], Y = xyz[3 * i + 1], Z = xyz[3 * i + 2], rgb_Renamed = 100 + i };
            }
            LDCMDS32.LDfr = new LDCMDS32.lfr { ptsinframe = xyz.Length / 3, framenote = note };
            LDCMDS32.WriteFrame(ref LDCMDS32.LDfr, ref LDCMDS32.LDpt[0]);
        }

        private static (int, int, int)[] ReadWorkingFrame()
        {
            // Clearing first means every value checked afterwards came from ReadFrame, not from an
            // earlier write left in the buffers.
            Array.Clear(LDCMDS32.LDpt, 0, LDCMDS32.LDpt.Length);
            LDCMDS32.LDfr = new LDCMDS32.lfr();
            LDCMDS32.ReadFrame(ref LDCMDS32.LDfr, ref LDCMDS32.LDpt[0]);
            var points = new (int, int, int)[LDCMDS32.LDfr.ptsinframe];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = (LDCMDS32.LDpt[i].X, LDCMDS32.LDpt[i].Y, LDCMDS32.LDpt[i].Z);
            }
            return points;
        }

        [Fact]
        public void WrittenFrameReadsBackWithItsNoteCutTo23Characters()
        {
            WriteWorkingFrame("a frame note of thirty chars!!", 1, 2, 3, -4, 5, 6, 7, 8, -9);
            Assert.Equal(new[] { (1, 2, 3), (-4, 5, 6), (7, 8, -9) }, ReadWorkingFrame());
            // The 30-character note comes back as its first 23 characters; 102 is the colour 100 +
            // 2 given to the third point.
            Assert.Equal("a frame note of thirty ", LDCMDS32.LDfr.framenote);
            Assert.Equal(102, LDCMDS32.LDpt[2].rgb_Renamed);
        }

        [Fact]
        public void MovePointsMovesOnlyTheGivenRange()
        {
            WriteWorkingFrame("move", 0, 0, 0, 10, 20, 30, 5, 5, 5);
            // The range is inclusive: points 0 and 1 shift by (100, -50, 7), so (10, 20, 30)
            // becomes (110, -30, 37), while point 2 keeps (5, 5, 5).
            LDCMDS32.MovePoints(0, 1, 100, -50, 7, 0);
            Assert.Equal(new[] { (100, -50, 7), (110, -30, 37), (5, 5, 5) }, ReadWorkingFrame());
        }

        [Fact]
        public void ResizePointsScalesAboutTheCentre()
        {
            WriteWorkingFrame("resize", 300, 100, 10);
            // Scale percentages 50, 200 and 100 about centre (100, 50): X = 100 + (300 - 100) ×
            // 0.5 = 200, Y = 50 + (100 - 50) × 2 = 150, and Z stays 10.
            LDCMDS32.ResizePoints(0, 0, 50f, 200f, 100f, 100, 50, 0, 0);
            Assert.Equal(new[] { (200, 150, 10) }, ReadWorkingFrame());
        }

        [Fact]
        public void RotatePointsTurnsAboutTheZAxisAndCentre()
        {
            WriteWorkingFrame("rotate", 200, 50, 7);
            // A 90 degree turn about Z at centre (100, 50): offset (100, 0) becomes (0, 100),
            // giving (100, 150), with Z 7 untouched.
            LDCMDS32.RotatePoints(0, 0, 0f, 0f, 90f, 100, 50, 0, 0);
            Assert.Equal(new[] { (100, 150, 7) }, ReadWorkingFrame());
        }

        [Fact]
        public void CopyFrameCopiesHeaderAndPoints()
        {
            WriteWorkingFrame("source", 1, 2, 3, 4, 5, 6);
            // CopyFrame takes its frame numbers by reference, so they need locals.
            int sourcefr = 0;
            int destfr = 2;
            LDCMDS32.CopyFrame(ref sourcefr, ref destfr);
            LDCMDS32.SetWorkingFrame(2);
            Assert.Equal(new[] { (1, 2, 3), (4, 5, 6) }, ReadWorkingFrame());
            Assert.Equal("source", LDCMDS32.LDfr.framenote);
        }

        [Fact]
        public void UndoToFrameRestoresWhatFrameToUndoSaved()
        {
            WriteWorkingFrame("undo", 1, 2, 3);
            LDCMDS32.FrameToUndo();
            // This move between saving and undoing must not survive UndoToFrame.
            LDCMDS32.MovePoints(0, 0, 10, 10, 10, 0);
            LDCMDS32.UndoToFrame();
            Assert.Equal(new[] { (1, 2, 3) }, ReadWorkingFrame());
        }

        [Fact]
        public void LoadShowOfAMissingFileGivesFileNotFound()
        {
            string name = "/nonexistent/show.lds";
            LDCMDS32.LoadShow(ref name, ref LDCMDS32.Status);
            Assert.Equal(-401, LDCMDS32.Status);
        }

        [Fact]
        public void CheckSessionAfterEndSessionGivesSessionNotRunning()
        {
            LDCMDS32.CheckSession(ref LDCMDS32.Status);
            Assert.Equal(0, LDCMDS32.Status);
            LDCMDS32.EndSession();
            LDCMDS32.CheckSession(ref LDCMDS32.Status);
            Assert.Equal(-101, LDCMDS32.Status);
        }

        [Fact]
        public void ColorRegisterReadsBackByItsNumber()
        {
            LDCMDS32.colorreg = new LDCMDS32.creg { colornumber = 5, screenRed = 255, colorch6 = 6, Shutter = 1 };
            LDCMDS32.WriteColorReg(ref LDCMDS32.colorreg);
            // Only the number is set before reading, so the other fields can only come back from
            // the register written above.
            LDCMDS32.colorreg = new LDCMDS32.creg { colornumber = 5 };
            LDCMDS32.ReadColorReg(ref LDCMDS32.colorreg);
            Assert.Equal(255, LDCMDS32.colorreg.screenRed);
            Assert.Equal(6, LDCMDS32.colorreg.colorch6);
            Assert.Equal(1, LDCMDS32.colorreg.Shutter);
        }

        [Fact]
        public void ProjectionZoneWrittenFromOneElementReadsBackIntoAnother()
        {
            LDCMDS32.PZArray[0].Initialize();
            LDCMDS32.PZArray[1].Initialize();
            LDCMDS32.PZArray[0].Scanner = 3;
            LDCMDS32.PZArray[0].Name1[0] = (byte)'Z';
            // Values far into both large arrays, as well as the header fields, must survive the
            // round trip through the 21400-byte native image.
            LDCMDS32.PZArray[0].GeometricCorrectionData[8449] = -1234;
            LDCMDS32.PZArray[0].ProtectionZoneData[4095] = 200;
            // Writing zone 7 from element 0 and reading it into element 1 keeps the read-back from
            // seeing the source memory.
            LDCMDS32.WriteProjectionZone(7, ref LDCMDS32.PZArray[0]);
            LDCMDS32.ReadProjectionZone(7, ref LDCMDS32.PZArray[1]);
            Assert.Equal(3, LDCMDS32.PZArray[1].Scanner);
            Assert.Equal((byte)'Z', LDCMDS32.PZArray[1].Name1[0]);
            Assert.Equal(-1234, LDCMDS32.PZArray[1].GeometricCorrectionData[8449]);
            Assert.Equal(200, LDCMDS32.PZArray[1].ProtectionZoneData[4095]);
        }
    }
}
