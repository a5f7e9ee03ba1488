using Microsoft.Win32;

namespace Calbenor.PlatformNext.ImagingUtility;

/// <summary>
/// Registers the custom URI scheme for the current user, so the browser's redirect starts this
/// exe with the URL as its argument. Only values that are missing or different are written.
/// </summary>
public class RegistryConfig
{
    private readonly string _scheme;

    public RegistryConfig(string scheme)
    {
        _scheme = scheme;
    }

    public void Configure()
    {
        var exePath = Application.ExecutablePath;
        using var schemeKey = Registry.CurrentUser.CreateSubKey($@"Software\Classes\{_scheme}");
        SetIfDifferent(schemeKey, "", $"URL:{_scheme}");
        SetIfDifferent(schemeKey, "URL Protocol", "");
        using var commandKey = schemeKey.CreateSubKey(@"shell\open\command");
        SetIfDifferent(commandKey, "", $"\"{exePath}\" \"%1\"");
    }

    private static void SetIfDifferent(RegistryKey key, string name, string value)
    {
        if (key.GetValue(name) as string != value)
        {
            key.SetValue(name, value);
        }
    }
}
