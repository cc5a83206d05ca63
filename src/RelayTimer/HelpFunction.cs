namespace RelayTimer
{
    public static class HelpFunction
    {
        /// <summary>
        /// Version text of the program, taken from its assembly.
        /// </summary>
        public static string GetBuildVersion()
        {
            return "Version " + typeof(HelpFunction).Assembly.GetName().Version;
        }
    }
}
