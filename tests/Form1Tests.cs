/*
 * Tests drive Form1 through its controls. Each test writes the check-IP address and FTP server
 * into the app settings, then builds and shows a form. It clicks buttons by control name and reads
 * label text, and checks the myIP.html in the working directory or the copy downloaded back over
 * FTP. Parallel runs are off because tests share the settings object, that file and the TZ
 * variable. The timer test reaches the private timer1 and timer1_Tick by reflection and shifts the
 * local clock so the minute lands on or off a multiple of five.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace updateMyIP.Tests
{
    // Needs stubs/start running: the check-IP stand-in on 127.0.0.1:8245 and the FTP server on 127.0.0.1:2121.
    public class Form1Tests
    {
        /// <summary>
        /// Nobody is an endpoint the tests expect every request to fail against, so lookups or
        /// uploads aimed at it end in "Error".
        /// </summary>
        const string CheckIp = "http://127.0.0.1:8245", Ftp = "ftp://127.0.0.1:2121/public_html/", Nobody = "127.0.0.1:1";

        static Form1 Shown(string checkIpAddress, string ftpServer)
        {
            // The settings object is shared across tests, so both values are overwritten before
            // each form is created.
            Properties.Settings.Default["checkIpAddress"] = checkIpAddress;
            Properties.Settings.Default["ftpServer"] = ftpServer;
            var form = new Form1();
            form.Show();
            return form;
        }

        static string Text(Form1 form, string name) => form.Controls[name].Text;

        static void Click(Form1 form, string name) => ((Button)form.Controls[name]).PerformClick();

        static string FromFtp()
        {
            using (var client = new WebClient { Credentials = new NetworkCredential("FTP_USER", "FTP_PASSWORD") })
                return client.DownloadString(Ftp + "myIP.html");
        }

        [Fact]
        public void StartOpensForm1()
        {
            string title = null;
            // Runs once the message loop goes idle and closes the first open form, which ends
            // Application.Run so the Invoke below can return; the title is read before closing.
            EventHandler close = (s, e) => { title = Application.OpenForms[0].Text; Application.OpenForms[0].Close(); };
            Application.Idle += close;
            // EntryPoint is Main, which takes no parameters, hence the null argument array.
            try { typeof(Form1).Assembly.EntryPoint.Invoke(null, null); }
            finally { Application.Idle -= close; }
            Assert.Equal("Get External IP Address:", title);
        }

        [Fact]
        public void GetItShowsTheAddressAndWritesThePage()
        {
            using (var form = Shown(CheckIp, Ftp))
            {
                Click(form, "cmdGetAddress");
                Assert.Equal("127.0.0.1", Text(form, "lblAddress"));
                Assert.StartsWith("- Updated ", Text(form, "lblGetUpdateTime"));
                Assert.Contains("<a href=\"http://127.0.0.1/owncloud\">", File.ReadAllText("myIP.html"));
            }
        }

        [Fact]
        public void FailedLookupKeepsTimeAndPage()
        {
            // Seeds a known page so the test can show a failed lookup leaves it untouched.
            File.WriteAllText("myIP.html", "last good page");
            using (var form = Shown("http://" + Nobody, Ftp))
            {
                // Captured after the form is shown and before the click, so any change comes from
                // the failed lookup alone.
                var time = Text(form, "lblGetUpdateTime");
                Click(form, "cmdGetAddress");
                Assert.Equal("Error", Text(form, "lblAddress"));
                Assert.Equal(time, Text(form, "lblGetUpdateTime"));
                Assert.Equal("last good page", File.ReadAllText("myIP.html"));
            }
        }

        [Fact]
        public void SendIPUploadsThePage()
        {
            using (var form = Shown(CheckIp, Ftp))
            {
                Click(form, "cmdGetAddress");
                Click(form, "cmdSendIP");
                Assert.Equal(File.ReadAllText("myIP.html"), FromFtp());
                Assert.StartsWith("Last updated to FTP: ", Text(form, "lblLastSent"));
            }
        }

        [Theory]
        [InlineData(true, true)]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void TickUpdatesOnlyInAFifthMinute(bool fifthMinute, bool ftpAnswers)
        {
            File.WriteAllText("myIP.html", "before the tick");
            using (var form = Shown(CheckIp, ftpAnswers ? Ftp : "ftp://" + Nobody + "/"))
            {
                // A single string snapshot of all three labels, compared whole when the tick
                // should do nothing.
                var before = Text(form, "lblAddress") + Text(form, "lblGetUpdateTime") + Text(form, "lblLastSent");
                var timer = (Timer)typeof(Form1).GetField("timer1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                var tz = Environment.GetEnvironmentVariable("TZ");
                try
                {
                    // Called inside the try so TZ is restored even if the tick throws.
                    MoveLocalMinute(fifthMinute);
                    typeof(Form1).GetMethod("timer1_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
                    // Confirms the clock shift really took effect for the tick.
                    Assert.Equal(fifthMinute, DateTime.Now.Minute % 5 == 0);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("TZ", tz);
                    TimeZoneInfo.ClearCachedData();
                }
                // The tick must leave the timer running in every case.
                Assert.True(timer.Enabled);
                if (!fifthMinute)
                {
                    Assert.Equal(before, Text(form, "lblAddress") + Text(form, "lblGetUpdateTime") + Text(form, "lblLastSent"));
                    Assert.Equal("before the tick", File.ReadAllText("myIP.html"));
                }
                else if (ftpAnswers)
                {
                    Assert.Equal("127.0.0.1", Text(form, "lblAddress"));
                    Assert.StartsWith("Last updated to FTP: ", Text(form, "lblLastSent"));
                    Assert.Contains("http://127.0.0.1/owncloud", FromFtp());
                }
                else
                {
                    // With the FTP server unreachable, both labels are expected to read "Error".
                    Assert.Equal("Error", Text(form, "lblLastSent"));
                    Assert.Equal("Error", Text(form, "lblGetUpdateTime"));
                }
            }
        }

        // Points TZ at a zone made by zic whose offset puts the local minute on a multiple of five, or off it.
        static void MoveLocalMinute(bool fifthMinute)
        {
            // Waiting out the last seconds of a minute keeps the minute from rolling over between
            // computing the offset and the tick.
            while (DateTime.UtcNow.Second > 45)
                System.Threading.Thread.Sleep(1000);
            // The result is 0 to 4 minutes; at UTC minute 17, 17 % 5 = 2 gives (5 - 2) % 5 = 3 for
            // local minute 20, or (6 - 2) % 5 = 4 for minute 21.
            var offset = ((fifthMinute ? 5 : 6) - DateTime.UtcNow.Minute % 5) % 5;
            var dir = Path.Combine(Path.GetTempPath(), "updateMyIP-zone");
            Directory.CreateDirectory(dir);
            // "0:0" plus one digit is an hours:minutes offset; the digit never exceeds 4, so one
            // digit suffices.
            File.WriteAllText(Path.Combine(dir, "zone"), "Zone TEST 0:0" + offset + " - TST\n");
            // zic compiles the rule into a file named TEST in dir; waiting ensures it exists
            // before TZ points at it.
            Process.Start(new ProcessStartInfo("zic", "-d " + dir + " " + Path.Combine(dir, "zone")) { UseShellExecute = false }).WaitForExit();
            Environment.SetEnvironmentVariable("TZ", Path.Combine(dir, "TEST"));
            // Clears cached zone data so DateTime.Now rereads TZ.
            TimeZoneInfo.ClearCachedData();
        }
    }
}
