/*
 * Tests the trial and registration flow against the current user's registry key that RegisterCheck
 * uses. The constructor empties that key and Dispose restores it. Parallel runs are turned off for
 * the assembly, so no two tests use the key at once. ShowUntilRegisterLater runs the Register
 * dialog modally with a 100 ms timer that keeps trying to close it until Register Later is
 * enabled, then clicks that button and reports whether every close was refused and how long the
 * wait took.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RelayTimer.Tests
{
    /// <summary>
    /// Each test starts with the program's registry values removed and puts them back afterwards.
    /// </summary>
    public class RegisterTests : IDisposable
    {
        const string KeyName = "SOFTWARE\\Relay Timer R1X";
        /// <summary>
        /// Whether the key existed before the test. If it did not, Dispose deletes the whole key
        /// rather than restoring values.
        /// </summary>
        readonly bool keyExisted;
        readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public RegisterTests()
        {
            // The key is opened writable so its values can be deleted. A missing key gives null,
            // and nothing is saved.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName, true))
            {
                keyExisted = key != null;
                if (key != null)
                    foreach (string name in key.GetValueNames())
                    {
                        saved[name] = key.GetValue(name);
                        key.DeleteValue(name);
                    }
            }
        }

        public void Dispose()
        {
            if (!keyExisted)
            {
                // The false argument means no exception is thrown if the key is still absent.
                Registry.CurrentUser.DeleteSubKeyTree(KeyName, false);
                return;
            }
            // CreateSubKey opens the key even if a test removed it. Values written by the test are
            // deleted before the saved ones are put back.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                foreach (string name in key.GetValueNames())
                    key.DeleteValue(name);
                foreach (KeyValuePair<string, object> value in saved)
                    key.SetValue(value.Key, value.Value);
            }
        }

        /// <summary>
        /// Shows the dialog as the program does, tries to close it on every poll while Register
        /// Later is disabled, and clicks Register Later once it is enabled.
        /// </summary>
        static DialogResult ShowUntilRegisterLater(Register dlg, out bool closeRefused, out long msUntilLater)
        {
            bool refused = true;
            long ms = 0;
            Button later = (Button)dlg.Controls["btnRegisterLater"];
            Stopwatch watch = Stopwatch.StartNew();
            Timer poll = new Timer();
            poll.Interval = 100;
            poll.Tick += delegate
            {
                if (later.Enabled)
                {
                    poll.Stop();
                    ms = watch.ElapsedMilliseconds;
                    later.PerformClick();
                }
                else
                {
                    dlg.Close();
                    // refused stays true only if the dialog is still visible after every Close
                    // call made while the button is disabled.
                    refused = refused && dlg.Visible;
                }
            };
            // The timer starts once the dialog is shown because ShowDialog blocks until it closes.
            // The timer's ticks run inside the dialog's message loop on this thread.
            dlg.Shown += delegate { poll.Start(); };
            DialogResult result = dlg.ShowDialog();
            poll.Dispose();
            closeRefused = refused;
            msUntilLater = ms;
            return result;
        }

        [Fact]
        public void FirstRunShowsThirtyDaysAndRegisterLaterClosesAfterCountdown()
        {
            using (Register dlg = new Register())
            {
                bool closeRefused;
                long msUntilLater;
                // Register Later ends the dialog with Cancel, and a fresh key means a full 30-day
                // trial.
                Assert.Equal(DialogResult.Cancel, ShowUntilRegisterLater(dlg, out closeRefused, out msUntilLater));
                Assert.Equal("Register 30 Days Left", dlg.Text);
                Assert.Contains(typeof(Register).Assembly.GetName().Version.ToString(), dlg.Controls["lbVersion"].Text);
                Assert.True(closeRefused);
                // Register Later must become enabled 4 to 10 seconds after the dialog is shown;
                // the 100 ms poll adds up to one interval.
                Assert.InRange(msUntilLater, 4000, 10000);
            }
        }

        [Fact]
        public void ExpiredTrialIsNotRegisteredByACodeWrittenByHand()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                // First run 31 days ago makes used 31, and 30 - 31 = -1 is clamped to 0 by
                // DaysLeft.
                key.SetValue("FirstRun", DateTime.Today.AddDays(-31).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                key.SetValue("RegistrationCode", "ABCD-1234");
            }
            Assert.Equal(0, RegisterCheck.DaysLeft);
            // The code written to the registry goes through the licence check and is refused, so
            // the trial counts as expired.
            Assert.False(RegisterCheck.CheckExpiration());
            using (Register dlg = new Register())
            {
                bool closeRefused;
                long msUntilLater;
                ShowUntilRegisterLater(dlg, out closeRefused, out msUntilLater);
                Assert.Equal("Evaluation Version Expired", dlg.Text);
            }
        }

        [Fact]
        public void WrongAndEmptyCodesAreRefused()
        {
            Assert.False(RegisterCheck.IsCorrectRegistrationCode("ABCD-1234"));
            // An empty code is refused as well, so nothing is kept for BuildFullRegistration.
            Assert.False(RegisterCheck.IsCorrectRegistrationCode(""));
        }
    }
}
