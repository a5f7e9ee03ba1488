using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Calbenor.PlatformNext.ImagingUtility.Models;
using IdentityModel.OidcClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Calbenor.PlatformNext.ImagingUtility.Tests;

/// <summary>
/// The program's MainForm, built from Program.ConfigureServices and shown on the X display, on a
/// site served from this machine. Every message box is answered from Answers (OK when it is empty)
/// by a timer that ticks inside the box's modal loop, and its caption and text are kept in Boxes.
/// </summary>
public sealed class MainFormDriver : IDisposable
{
    private readonly SynchronizationContext? _previousContext = SynchronizationContext.Current;
    private readonly System.Windows.Forms.Timer _answerTimer = new() { Interval = 50 };
    private readonly ServiceProvider _services;
    private readonly List<string> _databaseFiles = new();

    public MainFormDriver(string site, string? hopper = null)
    {
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        ImagingUtilityConsts.SetBaseUriFromArgs("calbenor.pnext.imagingutility://launch/?site=" + site);
        Environment.SetEnvironmentVariable("RANGER_HOPPER", hopper);
        Directory.CreateDirectory(ImagingUtilityConsts.DatabaseDirectory); // as Main does at start
        var services = new ServiceCollection();
        typeof(MainForm).Assembly.GetType("Calbenor.PlatformNext.ImagingUtility.Program")!
            .GetMethod("ConfigureServices", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, new object[] { services });
        _services = services.BuildServiceProvider();
        Form = _services.GetRequiredService<MainForm>();
        _answerTimer.Tick += (s, e) => AnswerBoxes();
        _answerTimer.Start();
        Form.Show();
        Application.DoEvents();
    }

    public MainForm Form { get; }

    public Queue<DialogResult> Answers { get; } = new();

    public List<string> Boxes { get; } = new();

    public DataGridView Grid => Field<Control>("gridChecks").Controls.OfType<DataGridView>().Single();

    public static string NewUser() => "user-" + Guid.NewGuid().ToString("N");

    public T Field<T>(string name) => (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(Form);

    public static void Raise(Control control, string onEvent, EventArgs args) =>
        control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null)!.Invoke(control, new object[] { args });

    /// <summary>Keeps checks in the user's database file, as earlier scans would have.</summary>
    public void Store(string user, params Check[] checks)
    {
        ImagingUtilityConsts.SetUserDatabaseFile(user);
        _databaseFiles.Add(ImagingUtilityConsts.DatabaseFile);
        using var db = new CheckDbContext();
        db.Database.Migrate();
        db.Checks.AddRange(checks);
        db.SaveChanges();
    }

    public List<Check> StoredChecks()
    {
        using var db = new CheckDbContext();
        return db.Checks.OrderBy(c => c.Id).ToList();
    }

    /// <summary>
    /// The browser step of the sign-in cannot run here, so the user's token is handed to the form,
    /// and what HandleLoginAsync does after a successful sign-in follows.
    /// </summary>
    public string SignIn(string user)
    {
        var token = JwtDecoderTests.Token($"{{\"sub\":\"{user}\",\"platformnext_portal\":\"MerchantPortal\"}}");
        var login = new LoginResult();
        typeof(LoginResult).GetProperty(nameof(LoginResult.AccessToken))!.SetValue(login, token);
        typeof(MainForm).GetField("_loginResult", BindingFlags.NonPublic | BindingFlags.Instance)!.SetValue(Form, login);
        Field<DevExpress.XtraBars.BarItem>("menuItemLoginLogout").Caption = "Logout";
        ImagingUtilityConsts.SetUserDatabaseFile(JwtDecoder.GetUserId(token));
        _databaseFiles.Add(ImagingUtilityConsts.DatabaseFile);
        typeof(MainForm).GetMethod("ShowPanel", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(Form, new object[] { Field<Control>("panelScanning") });
        Application.DoEvents();
        return token;
    }

    public void PumpUntil(Func<bool> done, int seconds = 20)
    {
        var clock = Stopwatch.StartNew();
        while (!done())
        {
            if (clock.Elapsed.TotalSeconds > seconds)
            {
                throw new TimeoutException("The form did not get there in " + seconds + " s; boxes: " + string.Join(" | ", Boxes));
            }

            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    private void AnswerBoxes()
    {
        foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
        {
            Boxes.Add(box.Text + ": " + string.Join("", box.Controls.OfType<Label>().Select(l => l.Text)));
            box.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
        }
    }

    public void Dispose()
    {
        Form.Close();
        PumpUntil(() => Form.IsDisposed);
        _answerTimer.Dispose();
        _services.Dispose();
        SynchronizationContext.SetSynchronizationContext(_previousContext);
        _databaseFiles.ForEach(File.Delete);
    }
}
