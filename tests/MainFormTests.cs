using System.IO.Compression;
using System.Drawing;
using System.Windows.Forms;
using Calbenor.PlatformNext.ImagingUtility.Models;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;

namespace Calbenor.PlatformNext.ImagingUtility.Tests;

/// <summary>The jobs after sign-in, through the program's MainForm.</summary>
public class MainFormTests
{
    /// <summary>
    /// Acme and Florist ids are fixed because the tests compare them with stored values and request
    /// URLs; the others can be random.
    /// </summary>
    private static readonly Guid AcmeId = new("6f1c2a9e-3b7d-4e21-9a55-0c8d1e2f3a41");
    private static readonly JObject Acme = Merchant(AcmeId, "Acme Hardware LLC", true);
    private static readonly JObject Dental = Merchant(Guid.NewGuid(), "Blue River Dental PC", false);
    private static readonly JObject Delta = Merchant(Guid.NewGuid(), "Delta Auto Parts LLC", true);
    private static readonly JObject Florist = Merchant(new Guid("b2c3d4e5-f6a7-4b8c-9d0e-1f2a3b4c5d6e"), "Evergreen Florist", true);
    private static readonly string Samples = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hopper");

    private static JObject Merchant(Guid id, string legalName, bool recoveryService) =>
        new() { ["Id"] = id, ["LegalName"] = legalName, ["DbaName"] = legalName, ["ExternalId"] = "X-1", ["IsActive"] = true, ["RecoveryService"] = recoveryService, ["NumericId"] = 1 };

    /// <summary>The platform's merchants OData service over the given rows, and its batch upload.</summary>
    private static TestServer Platform(JObject[] merchants, int uploadStatus = 200, string uploadReply = "{}", int uploadMilliseconds = 0) => new((request, body) =>
    {
        // Any POST is the batch upload; the optional delay keeps an upload in flight while the
        // form is used.
        if (request.HttpMethod == "POST")
        {
            Thread.Sleep(uploadMilliseconds);
            return (uploadStatus, "application/json", uploadReply);
        }

        // Minimal OData filter: "Id eq <guid>" selects one row (Substring(6) skips "Id eq "), a
        // filter starting with RecoveryService keeps only recovery-service rows, and no filter
        // returns all rows.
        var filter = request.QueryString["$filter"] ?? "";
        var rows = merchants.Where(m => filter.StartsWith("Id eq ") ? (string)m["Id"]! == filter.Substring(6) : !filter.StartsWith("RecoveryService") || (bool)m["RecoveryService"]!);
        // $top is honoured, with 100 as the default when it is absent.
        rows = rows.Take(int.Parse(request.QueryString["$top"] ?? "100"));
        // The $count path answers with the plain-text count of the filtered rows; everything else
        // gets an OData "value" array.
        return request.Url.AbsolutePath.EndsWith("/$count")
            ? (200, "text/plain", rows.Count().ToString())
            : (200, "application/json", new JObject { ["value"] = new JArray(rows) }.ToString());
    });

    private static string Hopper(params string[] items)
    {
        // Each test gets a fresh temp folder, because scanning empties the hopper.
        var hopper = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "hopper-" + Guid.NewGuid())).FullName;
        // Each item brings every file named item.*, i.e. its front and back images.
        foreach (var file in items.SelectMany(item => Directory.GetFiles(Samples, item + ".*")))
        {
            File.Copy(file, Path.Combine(hopper, Path.GetFileName(file)));
        }

        return hopper;
    }

    private static Check Sample(string item, string micr, Guid merchantId) => new()
    {
        ScanDate = DateTime.Now,
        MICR = micr,
        MerchantId = merchantId,
        Location = merchantId == Guid.Empty ? null : "Acme Hardware LLC",
        FrontImage = File.ReadAllBytes(Path.Combine(Samples, item + ".front.tif")),
        BackImage = File.ReadAllBytes(Path.Combine(Samples, item + ".back.tif")),
    };

    [Fact]
    public void TheOneRecoveryServiceMerchantIsPreselectedWithTheLoginsBearerToken()
    {
        using var server = Platform(new[] { Dental, Acme });
        using var app = new MainFormDriver(server.BaseUri);

        var token = app.SignIn(MainFormDriver.NewUser());

        // Dental is not a recovery-service merchant, so Acme is the only candidate and is
        // preselected, which enables scanning.
        Assert.Equal(AcmeId, app.Field<SearchLookUpEdit>("merchantLookUp").EditValue);
        Assert.True(app.Field<SimpleButton>("btnScanChecks").Enabled);
        // The check grid must reach within 10 pixels of the bottom of its panel.
        Assert.InRange(app.Field<Control>("tablePanel1").ClientSize.Height - app.Field<Control>("gridChecks").Bottom, 0, 10);
        Assert.NotEmpty(server.Requests);
        // Every request, the merchant lookups included, must carry the token from this sign-in.
        Assert.All(server.Requests, r => Assert.Equal("Bearer " + token, r.Authorization));
    }

    [Fact]
    public void WithSeveralRecoveryServiceMerchantsNoneIsSelectedUntilOneIsPickedInThePopup()
    {
        using var server = Platform(new[] { Delta, Florist, Dental });
        using var app = new MainFormDriver(server.BaseUri);
        var token = app.SignIn(MainFormDriver.NewUser());
        var lookUp = app.Field<SearchLookUpEdit>("merchantLookUp");
        var scan = app.Field<SimpleButton>("btnScanChecks");
        // With two candidates nothing is chosen, and scanning stays disabled until the user picks
        // one.
        Assert.Null(lookUp.EditValue);
        Assert.False(scan.Enabled);

        lookUp.ShowPopup();
        var popup = lookUp.GetPopupEditForm();
        var list = popup.Controls.OfType<DataGridView>().Single();
        var names = list.Rows.Cast<DataGridViewRow>().Select(r => ((dynamic)r.DataBoundItem).LegalName).Cast<string>().ToList();
        // Row order in the popup is not assumed; the row index is looked up by name.
        MainFormDriver.Raise(list, "OnCellClick", new DataGridViewCellEventArgs(0, names.IndexOf("Evergreen Florist")));

        Assert.Equal(800, popup.Width);
        // Dental is filtered out as not recovery-service; the names are sorted because the list
        // order is not fixed.
        Assert.Equal(new[] { "Delta Auto Parts LLC", "Evergreen Florist" }, names.OrderBy(n => n));
        Assert.Equal(Florist["Id"]!.ToObject<Guid>(), lookUp.EditValue);
        Assert.True(scan.Enabled);
        // Picking a merchant fetches it by an Id filter (spaces sent as %20).
        Assert.Contains(server.Requests, r => r.Url.Contains("Id%20eq%20b2c3d4e5-f6a7-4b8c-9d0e-1f2a3b4c5d6e"));
        Assert.All(server.Requests, r => Assert.Equal("Bearer " + token, r.Authorization));
    }

    [Fact]
    public void ScanChecksStoresEveryHopperItemWithTheMerchantAndItsNormalizedMicr()
    {
        using var server = Platform(new[] { Acme });
        var hopper = Hopper("item1", "item2", "item3");
        using var app = new MainFormDriver(server.BaseUri, hopper);
        app.SignIn(MainFormDriver.NewUser());

        app.Field<SimpleButton>("btnScanChecks").PerformClick();
        // Waiting for the ready status as well as three rows ensures storing has finished before
        // the database is read.
        app.PumpUntil(() => app.Grid.Rows.Count == 3 && app.Field<BarItem>("barItemRangerStatus").Caption == "Transport Ready To Feed");

        var checks = app.StoredChecks();
        // MICRs are stored normalized and in hopper order.
        Assert.Equal(new[] { "t021000021t 123456789o 1001", "o004512o t071000013t 9876543210o", "t011000015t 4455667788o0342 a0000012550a" }, checks.Select(c => c.MICR));
        Assert.All(checks, c => Assert.Equal((AcmeId, "Acme Hardware LLC"), (c.MerchantId, c.Location)));
        Assert.Equal(File.ReadAllBytes(Path.Combine(Samples, "item2.front.tif")), checks[1].FrontImage);
        Assert.Equal(File.ReadAllBytes(Path.Combine(Samples, "item2.back.tif")), checks[1].BackImage);
        // The current row follows the last scanned check.
        Assert.Equal(2, app.Grid.CurrentRow.Index);
        // Scanned files are removed from the hopper.
        Assert.Empty(Directory.GetFiles(hopper));
        Assert.True(app.Field<SimpleButton>("btnSubmit").Enabled);
    }

    [Fact]
    public void WhenFeedingStopsSubmitIsEnabledOnlyWithStoredChecksAndNoUploadRunning()
    {
        // The upload takes 1.5 s, so the second feeding stop happens while it is still running.
        using var server = Platform(new[] { Acme }, uploadMilliseconds: 1500);
        using var app = new MainFormDriver(server.BaseUri, Hopper());
        app.SignIn(MainFormDriver.NewUser());
        var scan = app.Field<SimpleButton>("btnScanChecks");
        var submit = app.Field<SimpleButton>("btnSubmit");
        var submitEnabledWhenStopped = new List<bool>();

        scan.PerformClick();
        // The handler is attached after the first click and records whether Submit is enabled at
        // each feeding stop.
        app.Field<AxRANGERLib.AxRanger>("_ranger").TransportFeedingStopped += (s, e) => submitEnabledWhenStopped.Add(submit.Enabled);
        app.PumpUntil(() => submitEnabledWhenStopped.Count == 1);
        Environment.SetEnvironmentVariable("RANGER_HOPPER", Hopper("item1", "item2", "item3"));
        scan.PerformClick();
        app.PumpUntil(() => app.Grid.Rows.Count == 1);
        submit.PerformClick();

        // At the first stop there are no stored checks; at the second an upload is in flight. Both
        // must leave Submit disabled.
        Assert.Equal(new[] { false, false }, submitEnabledWhenStopped);
        Assert.Single(server.Requests, r => r.Url.EndsWith("importFiles"));
        Assert.Empty(app.Boxes);
    }

    [Fact]
    public void ClickOnAFrontCellShowsItsImageAndAClickOnTheImageReturnsToTheList()
    {
        using var server = Platform(new[] { Acme });
        using var app = new MainFormDriver(server.BaseUri);
        var user = MainFormDriver.NewUser();
        app.Store(user, Sample("item2", "o004512o t071000013t 9876543210o", AcmeId));
        app.SignIn(user);
        var front = app.Grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "FrontImage");
        var cell = app.Grid.GetCellDisplayRectangle(front.Index, 0, false);

        // EventArgs carries no position, so the cursor is placed at the centre of the front cell
        // before the click is raised.
        Cursor.Position = app.Grid.PointToScreen(new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
        MainFormDriver.Raise(app.Grid, "OnClick", EventArgs.Empty);

        var picture = app.Field<PictureBox>("pictureBoxImageDisplay");
        Assert.True(app.Field<Control>("panelImageDisplay").Visible);
        Assert.False(app.Field<Control>("panelScanning").Visible);
        // Image sizes are compared, not pixels.
        Assert.Equal(Image.FromFile(Path.Combine(Samples, "item2.front.tif")).Size, picture.Image.Size);

        MainFormDriver.Raise(picture, "OnClick", EventArgs.Empty);

        Assert.True(app.Field<Control>("panelScanning").Visible);
        Assert.False(app.Field<Control>("panelImageDisplay").Visible);
    }

    [Fact]
    public void RemoveDeletesTheSelectedChecksOnlyWhenTheUserSaysYes()
    {
        using var server = Platform(new[] { Acme });
        using var app = new MainFormDriver(server.BaseUri);
        var user = MainFormDriver.NewUser();
        app.Store(user, Sample("item1", "t021000021t 123456789o 1001", AcmeId), Sample("item2", "o004512o t071000013t 9876543210o", AcmeId));
        app.SignIn(user);
        var remove = (Button)app.Field<Control>("gridChecks").Controls.Find("navigatorRemove", true).Single();
        app.Grid.ClearSelection();
        app.Grid.Rows[0].Selected = true;

        // Queued answers are handed to the confirmation boxes in order; "No" must leave both rows
        // and both stored checks.
        app.Answers.Enqueue(DialogResult.No);
        remove.PerformClick();
        Assert.Equal(2, app.Grid.Rows.Count);
        Assert.Equal(2, app.StoredChecks().Count);

        app.Answers.Enqueue(DialogResult.Yes);
        remove.PerformClick();
        Assert.Equal(1, app.Grid.Rows.Count);
        Assert.Equal("o004512o t071000013t 9876543210o", Assert.Single(app.StoredChecks()).MICR);
        Assert.Equal(new[] { "Confirmation: Delete selected records?", "Confirmation: Delete selected records?" }, app.Boxes);
    }

    [Fact]
    public void SubmitUploadsTheImagesAndChecksCsvThenDeletesTheLocalChecks()
    {
        using var server = Platform(new[] { Acme });
        using var app = new MainFormDriver(server.BaseUri);
        var user = MainFormDriver.NewUser();
        app.Store(user, Sample("item1", "t021000021t 123456789o 1001", AcmeId), Sample("item3", "t011000015t 4455667788o0342 a0000012550a", AcmeId));
        app.SignIn(user);
        var ids = app.StoredChecks().Select(c => c.Id).ToList();

        app.Field<SimpleButton>("btnSubmit").PerformClick();

        var upload = Assert.Single(server.Requests, r => r.Url == "/api/merchant-portal/core/importFiles");
        using var zip = new ZipArchive(new MemoryStream(Convert.FromBase64String((string)JObject.Parse(upload.Body)["File"]!)));
        // Each check contributes its front then its back image, named by stored id, and checks.csv
        // comes last.
        Assert.Equal(new[] { $"{ids[0]}F.tif", $"{ids[0]}B.tif", $"{ids[1]}F.tif", $"{ids[1]}B.tif", "checks.csv" }, zip.Entries.Select(e => e.FullName));
        using var front = new MemoryStream();
        zip.GetEntry($"{ids[1]}F.tif")!.Open().CopyTo(front);
        Assert.Equal(File.ReadAllBytes(Path.Combine(Samples, "item3.front.tif")), front.ToArray());
        // Lines are split on CRLF.
        var csv = new StreamReader(zip.GetEntry("checks.csv")!.Open()).ReadToEnd().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        // With no amount field in the MICR, FaceAmount is 0; "a0000012550a" is 12550 cents,
        // written as 125.5.
        Assert.Equal(new[]
        {
            "MerchantId,Micr,RouteNumber,AccountNumber,CheckNumber,AccountType,FaceAmount,FrontImage,BackImage",
            $"{AcmeId},t021000021t 123456789o 1001,021000021,123456789,1001,PersonalChecking,0,{ids[0]}F.tif,{ids[0]}B.tif",
            $"{AcmeId},t011000015t 4455667788o0342 a0000012550a,011000015,4455667788,0342,PersonalChecking,125.5,{ids[1]}F.tif,{ids[1]}B.tif",
        }, csv);
        // Local checks are removed after the upload returns, so the test pumps until the grid
        // empties.
        app.PumpUntil(() => app.Grid.Rows.Count == 0);
        Assert.Empty(app.StoredChecks());
        Assert.Equal("Checks submitted successfully", app.Field<BarItem>("barItemStatus").Caption);
        Assert.Empty(app.Boxes);
    }

    [Fact]
    public void CheckWithoutAMerchantStopsTheSubmitBeforeAnythingIsSent()
    {
        using var server = Platform(new[] { Acme });
        using var app = new MainFormDriver(server.BaseUri);
        var user = MainFormDriver.NewUser();
        app.Store(user, Sample("item1", "t021000021t 123456789o 1001", AcmeId), Sample("item2", "o004512o t071000013t 9876543210o", Guid.Empty));
        app.SignIn(user);

        app.Field<SimpleButton>("btnSubmit").PerformClick();

        // Validation fails before any upload request, and both checks stay stored.
        Assert.Equal(new[] { "Validation Error: Delete checks with no valid location" }, app.Boxes);
        Assert.DoesNotContain(server.Requests, r => r.Url.Contains("importFiles"));
        Assert.Equal(2, app.StoredChecks().Count);
    }

    [Fact]
    public void FailedUploadShowsTheServersErrorAndKeepsTheChecks()
    {
        using var server = Platform(new[] { Acme }, 400, "{\"error\":{\"message\":\"Invalid batch\",\"details\":\"checks.csv is missing\"}}");
        using var app = new MainFormDriver(server.BaseUri);
        var user = MainFormDriver.NewUser();
        app.Store(user, Sample("item1", "t021000021t 123456789o 1001", AcmeId));
        app.SignIn(user);

        app.Field<SimpleButton>("btnSubmit").PerformClick();

        // The server's error details become the text of the error box.
        Assert.Equal(new[] { "Submit Error: checks.csv is missing" }, app.Boxes);
        Assert.Single(app.StoredChecks());
        Assert.Equal(1, app.Grid.Rows.Count);
    }

    [Fact]
    public void LogOutReturnsToTheLoginPanel()
    {
        using var server = Platform(new[] { Acme });
        using var app = new MainFormDriver(server.BaseUri);
        app.SignIn(MainFormDriver.NewUser());

        app.Field<BarItem>("menuItemLoginLogout").PerformClick();

        Assert.True(app.Field<Control>("panelLogin").Visible);
        Assert.False(app.Field<Control>("panelScanning").Visible);
        Assert.Equal("Login", app.Field<BarItem>("menuItemLoginLogout").Caption);
        Assert.Equal("Login to get started", app.Field<BarItem>("barItemStatus").Caption);
    }

    [Fact]
    public void AfterLogOutTheNextUserSeesOnlyTheChecksInTheirOwnFile()
    {
        using var server = Platform(new[] { Acme });
        using var app = new MainFormDriver(server.BaseUri, Hopper("item1"));
        var first = MainFormDriver.NewUser();
        var second = MainFormDriver.NewUser();
        var logInOut = app.Field<BarItem>("menuItemLoginLogout");
        app.SignIn(first);
        app.Field<SimpleButton>("btnScanChecks").PerformClick();
        app.PumpUntil(() => app.Grid.Rows.Count == 1);
        logInOut.PerformClick();

        app.SignIn(second);

        Assert.Equal(0, app.Grid.Rows.Count);
        // After switching users, the context must be open on the new user's file.
        Assert.Equal(ImagingUtilityConsts.DatabaseFile, app.Field<CheckDbContext>("_dbContext").Database.GetDbConnection().DataSource);
        Assert.EndsWith($"local-{second}-imagingutility.sqlite3", ImagingUtilityConsts.DatabaseFile);

        logInOut.PerformClick();
        app.SignIn(first);

        // The first user's check is still in their own file.
        Assert.Equal("t021000021t 123456789o 1001", ((Check)Assert.Single(app.Grid.Rows.Cast<DataGridViewRow>()).DataBoundItem).MICR);
    }

    [Fact]
    public void AboutShowsTheProductVersionWebsiteAndEmail()
    {
        using var server = Platform(new[] { Acme });
        using var app = new MainFormDriver(server.BaseUri);
        ImagingUtilityConsts.AboutEmail = "support@localhost";

        app.Field<BarItem>("menuItemAbout").PerformClick();

        // The year comes from today's date.
        Assert.Equal($"About: PlatformNext Imaging Utility\n\nVersion 1.0.0.0\n\n{server.BaseUri}\n\nsupport@localhost\n\n© {DateTime.Today.Year} Calbenor, LLC", Assert.Single(app.Boxes));
    }
}
