namespace ServerDataLib
{
    /// <summary>
    /// Web server settings, saved as part of the relay timer's Configuration.
    /// </summary>
    public class WebServerConfig
    {
    }
}
