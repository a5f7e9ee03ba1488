namespace Calbenor.PlatformNext.ImagingUtility;

/// <summary>
/// The application start-up settings that .NET 6+ generates; net48 needs them written out.
/// </summary>
internal static class ApplicationConfiguration
{
    public static void Initialize()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
    }
}
