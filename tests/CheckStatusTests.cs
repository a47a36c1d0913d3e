/*
 * Drives LDCMDS32.CheckStatus with chosen status codes and checks which modal dialogs it opens,
 * their captions and text, and their effect on the beep flag. A Windows Forms timer closes each
 * dialog while CheckStatus is blocked inside it, so every case runs to the end without a user.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace FireWorksSimulator.Tests
{
    public class CheckStatusTests
    {
        // Answers every dialog that CheckStatus opens with No (so the exit prompt never exits) and
        // records its caption and text. Mono's message box is a form that keeps its text in a
        // private field.
        private static List<(string Caption, string Text)> CheckStatusShows(int status)
        {
            var shown = new List<(string Caption, string Text)>();
            // A Forms timer ticks on the thread running the dialog's message loop, so it fires
            // while CheckStatus waits in a modal dialog; disposing it after the call stops the
            // polling.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        shown.Add((form.Text, (string)text.GetValue(form)));
                        form.DialogResult = System.Windows.Forms.DialogResult.No;
                        // Handles one form per tick; a following prompt is caught on a later tick,
                        // after this one has closed.
                        return;
                    }
                };
                timer.Start();
                LDCMDS32.Status = status;
                LDCMDS32.CheckStatus();
            }
            return shown;
        }

        [Fact]
        public void SilentCodesShowNothing()
        {
            // Zero and each of these listed codes return without opening any dialog.
            foreach (int status in new[] { 0, -11, -12, -13, -14, -15, -16, -201, -501, -502, -530, -531, -532, -533, -539 })
            {
                Assert.Empty(CheckStatusShows(status));
            }
        }

        [Fact]
        public void SessionNotRunningIsShown()
        {
            var shown = CheckStatusShows(-101);
            Assert.Single(shown);
            Assert.Equal("CheckStatus: CheckSession error", shown[0].Caption);
            Assert.Contains("A session is not running", shown[0].Text);
        }

        [Fact]
        public void FileNotFoundIsShownWithoutTheStatusNumber()
        {
            var shown = CheckStatusShows(-401);
            // Unlike the -1001 case, this text has no leading status number line.
            Assert.Equal(new[] { ("CheckStatus: File error", "File not found.") }, shown);
        }

        [Fact]
        public void MissingBoardShowsItsMessageThenExitAndBeepPrompts()
        {
            // Starts with beeps on; answering No to the Beeps? prompt is what clears the flag to
            // 0.
            LDCMDS32.QM32beepflag = 1;
            var shown = CheckStatusShows(-1001);
            Assert.Equal(new[] { "CheckStatus: QM Not Present", "Exit?", "Beeps?" }, shown.ConvertAll(s => s.Caption));
            Assert.StartsWith("LD status/error number -1001.\r\nNo QM board installed", shown[0].Text);
            Assert.Equal(0, LDCMDS32.QM32beepflag);
        }

        [Fact]
        public void FifoReadErrorShowsItsMessageThenOnlyTheExitPrompt()
        {
            // Shows that the Beeps? prompt is not offered for every code.
            var shown = CheckStatusShows(-1);
            Assert.Equal(new[] { "CheckStatus: QM2000 FIFO read error", "Exit?" }, shown.ConvertAll(s => s.Caption));
            Assert.Contains("incorrect number of bytes", shown[0].Text);
        }

        [Fact]
        public void UnlistedCodeIsShownAsUnknown()
        {
            var shown = CheckStatusShows(12345);
            Assert.Equal(new[] { "CheckStatus: Unknown Error Number", "Exit?", "Beeps?" }, shown.ConvertAll(s => s.Caption));
            Assert.Contains("Unknown type of error", shown[0].Text);
        }
    }
}
