using System;
using System.Globalization;
using Microsoft.Win32;

namespace RelayTimer
{
    /// <summary>
    /// Trial and registration state. The unregistered program runs for 30 days from its first run;
    /// the first run date and an accepted registration code are kept in the current user's registry.
    /// </summary>
    public static class RegisterCheck
    {
        const string KeyName = "SOFTWARE\\Relay Timer R1X";
        const string FirstRunValue = "FirstRun";
        const string CodeValue = "RegistrationCode";
        const string DateFormat = "yyyy-MM-dd";
        const int TrialDays = 30;

        static string acceptedCode;

        /// <summary>
        /// Whole days of the trial still left, from 0 to 30.
        /// </summary>
        public static int DaysLeft
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
                {
                    string firstRun = key.GetValue(FirstRunValue) as string;
                    if (firstRun == null)
                    {
                        firstRun = DateTime.Today.ToString(DateFormat, CultureInfo.InvariantCulture);
                        key.SetValue(FirstRunValue, firstRun);
                    }
                    int used = (DateTime.Today - DateTime.ParseExact(firstRun, DateFormat, CultureInfo.InvariantCulture)).Days;
                    return Math.Max(0, Math.Min(TrialDays, TrialDays - used));
                }
            }
        }

        /// <summary>
        /// True while the program may run: trial days are left, or the saved code still passes
        /// the licence check.
        /// </summary>
        public static bool CheckExpiration()
        {
            if (DaysLeft > 0)
                return true;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName))
            {
                return key != null && SoftwarePassport.Licence.IsValidCode(key.GetValue(CodeValue) as string);
            }
        }

        public static bool IsCorrectRegistrationCode(string code)
        {
            if (!SoftwarePassport.Licence.IsValidCode(code))
                return false;
            acceptedCode = code;
            return true;
        }

        /// <summary>
        /// Saves the code that IsCorrectRegistrationCode accepted.
        /// </summary>
        public static void BuildFullRegistration()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                key.SetValue(CodeValue, acceptedCode);
            }
        }
    }
}
