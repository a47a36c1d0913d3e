/*
 * Loads a whitespace-separated points file into the working frame of a session, then writes and
 * displays that frame. It shifts every point, displays the frame again and ends the session. The
 * two start-up calls are each followed by CheckStatus, so a failed start is reported before any
 * frame work.
 */
using System;
using System.IO;

namespace FireWorksSimulator.Example
{
    /// <summary>
    /// Reads one frame from a points file (one point a line: X Y Z colour), shows it on the
    /// projector, moves it and shows it again.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: FireWorksSimulator.Example.exe POINTSFILE");
                return 1;
            }

            LDCMDS32.InitialQMCheck(ref LDCMDS32.Status);
            LDCMDS32.CheckStatus();
            LDCMDS32.BeginSession(10, 6000, 0, 1, ref LDCMDS32.Status);
            LDCMDS32.CheckStatus();
            LDCMDS32.SetWorkingScanners(LDCMDS32.scALL);
            LDCMDS32.SetWorkingFrame(0);

            int pt = 0;
            foreach (string line in File.ReadAllLines(args[0]))
            {
                // Runs of spaces or tabs count as one separator, so blank lines give no values and
                // are skipped; a line with fewer than four values throws on the missing index.
                string[] values = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (values.Length == 0) continue;
                LDCMDS32.LDpt[pt].X = int.Parse(values[0]);
                LDCMDS32.LDpt[pt].Y = int.Parse(values[1]);
                LDCMDS32.LDpt[pt].Z = int.Parse(values[2]);
                LDCMDS32.LDpt[pt].rgb_Renamed = int.Parse(values[3]);
                pt++;
            }
            LDCMDS32.LDfr.ptsinframe = pt;
            LDCMDS32.LDfr.framenote = Path.GetFileName(args[0]);
            LDCMDS32.WriteFrame(ref LDCMDS32.LDfr, ref LDCMDS32.LDpt[0]);
            LDCMDS32.DisplayFrame(0);

            // Points 0 through pt - 1 inclusive move by 100 in X and 50 in Y, so (10, 20, 30) ends
            // at (110, 70, 30).
            LDCMDS32.MovePoints(0, pt - 1, 100, 50, 0, 0);
            LDCMDS32.DisplayFrame(0);

            LDCMDS32.EndSession();
            return 0;
        }
    }
}
