/*
 * Entry point for the program. Each start creates the data, database and log folders, configures
 * Serilog and runs the Velopack hooks, then chooses a path based on the first argument. A login
 * callback URL is handed over a named pipe to the process that is waiting in SignInManager. A
 * launch URL checks for updates and runs the DevExpress WinForms UI as a single instance. With no
 * arguments the program only shows an error.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Calbenor.PlatformNext.ImagingUtility.Models;
using Calbenor.PlatformNext.ImagingUtility.Micr;
using Calbenor.PlatformNext.ImagingUtility.Oidc;
using Serilog;
using Serilog.Extensions.Logging;
using Velopack;
using Microsoft.Extensions.Logging;
using IdentityModel.Client;
using System.Text.Json;
using System.Diagnostics;

namespace Calbenor.PlatformNext.ImagingUtility;

static class Program
{
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
        // These folders must exist before the Serilog file sink writes to the log folder and
        // SQLite opens its file.
        if(!Directory.Exists(ImagingUtilityConsts.DataDirectory))
            Directory.CreateDirectory(ImagingUtilityConsts.DataDirectory);
        
        if(!Directory.Exists(ImagingUtilityConsts.DatabaseDirectory))
            Directory.CreateDirectory(ImagingUtilityConsts.DatabaseDirectory);
        
        if(!Directory.Exists(ImagingUtilityConsts.LogDirectory))
            Directory.CreateDirectory(ImagingUtilityConsts.LogDirectory);
        
        // Runs on every start, before any branching, with the custom URI scheme that the launch
        // and callback URLs use.
        var registryConfig = new RegistryConfig(ImagingUtilityConsts.CustomUriScheme);
        registryConfig.Configure();
        
        // set up logging
        Log.Logger = new LoggerConfiguration()
            .MinimumLevel.Information()
            .MinimumLevel.Override("Microsoft", Serilog.Events.LogEventLevel.Information)
            .MinimumLevel.Override("Microsoft.EntityFrameworkCore", Serilog.Events.LogEventLevel.Warning)
            .Enrich.FromLogContext()
            .Enrich.WithProcessId()
            .WriteTo.Async(c => c.File(Path.Combine(ImagingUtilityConsts.LogDirectory, $"logs.txt"), outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] <{ProcessId}> {Message:lj}{NewLine}{Exception}", rollingInterval: RollingInterval.Day, fileSizeLimitBytes: 1024 * 1024 * 1024, retainedFileCountLimit: 31, shared: true))
            .WriteTo.Async(c => c.Console(outputTemplate: "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}"))
            .CreateLogger();

        // The finally block flushes the asynchronous log sinks on every exit path, including the
        // early returns.
        try
        {
            // The Velopack callbacks only set the static flags below. Only IsWithFirstRun is read
            // in this class.
            VelopackApp.Build()
                .OnBeforeUninstallFastCallback(v => {
                    IsWithFastCallback = true;
                })
                .OnBeforeUpdateFastCallback(v => {
                    IsWithFastCallback = true;
                })
                .OnAfterInstallFastCallback(v => {
                    IsWithFastCallback = true;
                })
                .OnAfterUpdateFastCallback(v => {
                    IsWithFastCallback = true;
                })
                .OnFirstRun(v => {
                    // for post-install actions - recommended
                    IsWithFirstRun = true;
                })
                .OnRestarted(v => {
                    // for post-update actions - recommended
                    IsWithRestarted = true;
                })
                // this line should NOT be wrapped in an `if debug` and should NOT modify client state
                .SetLogger(new VelopackLogger(new SerilogLoggerFactory(Log.Logger, false, null).CreateLogger("Velopack")))
                .Run();

            // On the first run after install the process exits without showing the UI, so the user
            // has to start it again from the website.
            if (IsWithFirstRun)
            {
                Log.Information("Post-install launch. Exiting.");
                return;
            }
            
            if (args.Any())
            {
                Log.Debug("Args: " + JsonSerializer.Serialize(args));
                
                // The prefix match ignores case. This branch never takes the single-instance
                // mutex, so it can run while the main window is open and hand the URL over to the
                // sign-in that is waiting.
                if (args[0].StartsWith(ImagingUtilityConsts.CustomUriScheme + "://callback/login", StringComparison.OrdinalIgnoreCase))
                {
                    Log.Information("Login callback");
                    ProcessCallbackAsync(args[0]).GetAwaiter().GetResult();
                }
                else if (args[0].StartsWith(ImagingUtilityConsts.CustomUriScheme + "://launch", StringComparison.OrdinalIgnoreCase))
                {
                    Log.Information("Launch");

                    var arg = args[0];
                    // If the first argument ends at "launch/?site" and the value arrived as a
                    // second argument, for example "...launch/?site" and "abc", the two are joined
                    // into "...launch/?site=abc".
                    if (arg.EndsWith("launch/?site", StringComparison.OrdinalIgnoreCase) && args.Length > 1)
                    {
                        arg = arg + "=" + args[1];
                    }
                    // The joined argument is applied here and also passed on, so that a restart
                    // after an update receives the same launch URL.
                    ImagingUtilityConsts.SetBaseUriFromArgs(arg);
                    RunApplication(arg);
                }
                else
                {
                    Log.Error("Unknown args: {0}", JsonSerializer.Serialize(args));
                }
            }
            else
            {
                Log.Information("No args found");
                XtraMessageBox.Show("The application must be launched from the website.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        finally
        {
            Log.CloseAndFlush();
        }
    }
    
    public static bool IsWithFirstRun { get; private set; }
    public static bool IsWithRestarted { get; private set; }
    public static bool IsWithFastCallback { get; private set; }

    private static void RunApplication(string? launchArg)
    {
        // The named mutex is requested as already owned. firstInstance comes back false when
        // another process already holds a mutex with this name.
        var myMutex = new Mutex(true, ImagingUtilityConsts.MutexName, out var firstInstance);
        try
        {
            if(!firstInstance)
            {
                XtraMessageBox.Show("The application is already running.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Update failures are logged and swallowed, so the application still starts.
            try
            {
                CheckForUpdates(launchArg).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error checking for updates");
            }

            // The DevExpress settings and skin are applied before the main form is created, so the
            // form picks them up.
            WindowsFormsSettings.LoadApplicationSettings();
            UserLookAndFeel.Default.SetSkinStyle(SkinSvgPalette.WXI.Clearness);
            ApplicationConfiguration.Initialize();
            
            var services = new ServiceCollection();
            ConfigureServices(services);
            // The provider is disposed when Application.Run returns, which happens when the main
            // form closes. That disposes the services it created, and the Serilog logging provider
            // is registered with dispose set to true.
            using var serviceProvider = services.BuildServiceProvider();

            Application.Run(serviceProvider.GetRequiredService<MainForm>());
        }
        finally
        {
            myMutex.Dispose();
        }
    }
    
    /// <summary>
    /// AuthorizeResponse reads the state value from the callback URL. That state is the pipe name
    /// SignInManager listens on. Without it nothing is sent, and the waiting sign-in ends on its
    /// own timeout.
    /// </summary>
    private static async Task ProcessCallbackAsync(string args)
    {
        var authResponse = new AuthorizeResponse(args);
        if (!String.IsNullOrWhiteSpace(authResponse.State))
        {
            Log.Debug("Found state: " + authResponse.State);
            var callback = new CallbackManager(authResponse.State);
            await callback.RunClientAsync(args);   
        }
        else
        {
            Log.Error("No state found in launch args");
        }
    }
    
    /// <summary>
    /// Registers the services. MainForm is transient but is resolved only once, in RunApplication,
    /// and SignInManager is a singleton shared across the provider.
    /// </summary>
    private static void ConfigureServices(IServiceCollection services)
    {
        services.AddLogging(configure => configure.AddSerilog(dispose: true));
        
        services.AddHttpClient();
        services.AddTransient<MainForm>();
        services.AddTransient<IMicrParser, MicrParser>();
        services.AddTransient<ApiHelper>();
        
        services.AddDbContext<CheckDbContext>(ServiceLifetime.Scoped);
        
        services.AddSingleton<SignInManager>();
    }
    
    private static async Task RunMigrations(ServiceProvider serviceProvider)
    {
        var db = serviceProvider.GetRequiredService<CheckDbContext>();
        await db.Database.MigrateAsync();
    }
    
    /// <summary>
    /// An empty UpdateUri turns update checks off, and a null result means no newer version exists.
    /// Otherwise the update is downloaded and applied and the program restarts, passing the launch
    /// argument along so the restarted process takes the launch branch again instead of showing the
    /// no-arguments error.
    /// </summary>
    private static async Task CheckForUpdates(string? launchArg)
    {
        if (String.IsNullOrWhiteSpace(ImagingUtilityConsts.UpdateUri))
        {
            return;
        }
        
        var mgr = new UpdateManager(ImagingUtilityConsts.UpdateUri);
        var newVersion = await mgr.CheckForUpdatesAsync();
        if (newVersion == null)
        {
            return;
        }
        
        await mgr.DownloadUpdatesAsync(newVersion);
        mgr.ApplyUpdatesAndRestart(newVersion, !String.IsNullOrWhiteSpace(launchArg) ? new [] { launchArg } : null);
    }
}
