/*
 * Runs the main window of a check-scanning tool. A browser-based sign-in sets up a per-user local
 * check database and shows the scanning panel, where the merchant picked from an OData-backed
 * lookup is stamped onto every item the hosted Ranger control scans. Scanner state changes arrive
 * as events: reaching ready-to-feed after a Scan click starts feeding through a one-shot timer,
 * each item landing in a pocket is read and saved, and reaching shut-down can finish a deferred
 * window close. Submit validates the stored checks, then a background worker zips the images with
 * a CSV manifest, uploads them and deletes the local checks on success.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.Json;
using AxRANGERLib;
using CsvHelper;
using DevExpress.Data.ODataLinq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using IdentityModel.OidcClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.OData.Client;
using PlatformNext.Configuration.Users;
using Calbenor.PlatformNext.ImagingUtility.Csv;
using Calbenor.PlatformNext.ImagingUtility.Micr;
using Calbenor.PlatformNext.ImagingUtility.Models;
using Calbenor.PlatformNext.ImagingUtility.Oidc;

namespace Calbenor.PlatformNext.ImagingUtility;

public partial class MainForm : XtraForm
{
    private readonly ILogger<MainForm> _logger;
    private readonly SignInManager _signInManager;
    private readonly IMicrParser _micrParser;
    private readonly ApiHelper _apiHelper;
    /// <summary>
    /// The Scan button's Text doubles as its mode flag: btnScanChecks_Click compares it against
    /// _stopText to decide whether a click stops feeding or starts scanning.
    /// </summary>
    private const string _scanText = "Scan Checks";
    private const string _stopText = "Stop Scanning";
    /// <summary>
    /// Null while logged out; SubmitEnabledLogic requires it to be non-null and not an error.
    /// </summary>
    private LoginResult? _loginResult;
    /// <summary>
    /// Created on the first ShowPanel(panelScanning) after login, then disposed and nulled on
    /// logout and on the final close.
    /// </summary>
    private CheckDbContext? _dbContext;
    /// <summary>
    /// Created by SetupRanger on the first Scan click and left null if setup throws, so a later
    /// click retries.
    /// </summary>
    private AxRanger? _ranger;
    /// <summary>
    /// Set by OnClosing while the scanner is still up; _ranger_TransportNewState calls Close again
    /// once state 0 is reported.
    /// </summary>
    private bool _closeOnShutdown;
    /// <summary>
    /// Set just before StartUp and consumed by the first state-4 event, which starts feeding
    /// through timerStartFeeding.
    /// </summary>
    private bool _scanOnReadyToFeed;
    /// <summary>
    /// Built once per form lifetime and kept across logins; its BuildingRequest handler reads
    /// _loginResult on every request, so each call carries the token of whoever is logged in at
    /// that moment.
    /// </summary>
    private Default.Container? _odataContext;
    /// <summary>
    /// Supplies the Id and LegalName stamped on each scanned check; the Scan button stays disabled
    /// while it is null.
    /// </summary>
    private UserProfileMerchantDto? _selectedMerchant;

    public MainForm(ILogger<MainForm> logger, SignInManager signInManager, IMicrParser micrParser, ApiHelper apiHelper)
    {
        // InitializeComponent runs first so the designer-created controls exist before anything
        // touches them.
        InitializeComponent();
        _logger = logger;
        _signInManager = signInManager;
        _micrParser = micrParser;
        _apiHelper = apiHelper;
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // Hooked here so that Remove clicks on the grid navigator go through the confirm-and-save
        // handler below.
        gridChecks.EmbeddedNavigator.ButtonClick += gridChecks_EmbeddedNavigator_ButtonClick;
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        // Any transport state other than 0 ("Transport Shut Down" in UpdateRangerStatusDisplay)
        // means the scanner is still up, so the close is postponed until it has shut down.
        if (_ranger is not null && _ranger.GetTransportState() is not 0)
        {
            // State 5 is feeding, which is stopped before the shutdown is requested.
            if (_ranger.GetTransportState() is 5)
            {
                _ranger.StopFeeding();
            }

            // When shutdown reaches state 0, Close runs again and this time skips the block,
            // because GetTransportState then returns 0.
            e.Cancel = true;
            _closeOnShutdown = true;
            UpdateStatusText("Shutting down scanner...");
            _ranger.ShutDown();
            return;
        }

        base.OnClosing(e);

        // The database is released only on the pass that really closes the window.
        _dbContext?.Dispose();
        _dbContext = null;
    }

    private void MainForm_Load(object sender, EventArgs e)
    {
        // The designer leaves all three panels hidden, so one must be chosen at load.
        ShowPanel(panelLogin);
    }

    private void menuItemExit_ItemClick(object? sender, ItemClickEventArgs e)
    {
        Application.Exit();
    }

    private async void menuItemLoginLogout_ItemClick(object? sender, ItemClickEventArgs e)
    {
        // Both entry points are disabled for the whole operation so a second click cannot start an
        // overlapping sign-in; the finally block re-enables them even if sign-in throws.
        menuItemLoginLogout.Enabled = false;
        btnLogin.Enabled = false;

        try
        {
            // The menu caption is the only login-state switch: HandleLoginAsync sets it to
            // "Logout" on success and HandleLogout sets it back.
            if (menuItemLoginLogout.Caption == "Login")
            {
                await HandleLoginAsync();
            }
            else
            {
                HandleLogout();
            }
        }
        finally
        {
            menuItemLoginLogout.Enabled = true;
            btnLogin.Enabled = true;
        }
    }

    private async Task HandleLoginAsync()
    {
        UpdateStatusText("Waiting on browser login...");

        // UpdateStatusText is passed as a callback so sign-in can report its progress in the
        // status bar.
        _loginResult = await _signInManager.SignInAsync(90, UpdateStatusText);

        if (!_loginResult.IsError)
        {
            UpdateStatusText("Login successful");
            menuItemLoginLogout.Caption = "Logout";
            // The user's database file is set before ShowPanel, which is where the CheckDbContext
            // gets created, so the id is already in place when the context is built.
            ImagingUtilityConsts.SetUserDatabaseFile(JwtDecoder.GetUserId(_loginResult.AccessToken));
            ShowPanel(panelScanning);
            // Schedules the message to be cleared after five seconds unless another message has
            // replaced it by then.
            ClearStatusText("Login successful", TimeSpan.FromSeconds(5));
        }
        else
        {
            UpdateStatusText("Login failed");
        }
    }

    private void HandleLogout()
    {
        _loginResult = null;
        // Feeding is stopped so no further checks are stored after the session ends.
        _ranger?.StopFeeding();
        // The session's check context is let go, so the next login opens its own user's file.
        _dbContext?.Dispose();
        _dbContext = null;
        // The merchant lookup keeps its DataSource, so the single-merchant preselection in
        // ShowPanel does not run again on the next login.
        merchantLookUp.Clear();
        menuItemLoginLogout.Caption = "Login";
        UpdateStatusText("Login to get started");
        ShowPanel(panelLogin);
    }

    private void UpdateStatusText(string message)
    {
        // Safe to call from worker or scanner callbacks: off the UI thread it posts itself to the
        // UI thread and returns without waiting.
        if (InvokeRequired)
        {
            BeginInvoke(new UpdateStatusTextDelegate(UpdateStatusText), message);
            return;
        }

        barItemStatus.Caption = message;
    }

    private void UpdateStatusProgress(int progress)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new UpdateStatusProgressDelegate(UpdateStatusProgress), progress);
            return;
        }

        barItemProgress.EditValue = progress;
    }

    private delegate void UpdateStatusTextDelegate(string message);

    private delegate void UpdateStatusProgressDelegate(int progress);

    private void UpdateRangerStatusDisplay(int state)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new UpdateRangerStatusDisplayDelegate(UpdateRangerStatusDisplay), state);
            return;
        }

        // These are the same state numbers that OnClosing, ScanChecksEnabledLogic and
        // _ranger_TransportNewState compare against; -1 blanks the caption and any unlisted value
        // is shown as a raw number.
        switch (state)
        {
            case 0:
                barItemRangerStatus.Caption = "Transport Shut Down";
                break;

            case 1:
                barItemRangerStatus.Caption = "Transport Starting Up";
                break;

            case 2:
                barItemRangerStatus.Caption = "Transport Change Options";
                break;

            case 3:
                barItemRangerStatus.Caption = "Transport Enabling Options";
                break;

            case 4:
                barItemRangerStatus.Caption = "Transport Ready To Feed";
                break;

            case 5:
                barItemRangerStatus.Caption = "Transport Feeding";
                break;

            case 6:
                barItemRangerStatus.Caption = "Transport Exception In Progress";
                break;

            case 7:
                barItemRangerStatus.Caption = "Transport Shutting Down";
                break;

            case -1:
                barItemRangerStatus.Caption = "";
                break;

            default:
                barItemRangerStatus.Caption = $"Scanner state: {state}";
                break;
        }
    }

    private delegate void UpdateRangerStatusDisplayDelegate(int state);

    private void ShowPanel(PanelControl panel)
    {
        // All panels are docked Fill in the same area, so every panel is hidden before the chosen
        // one is shown.
        panelLogin.Visible = false;
        panelScanning.Visible = false;
        panelImageDisplay.Visible = false;

        // Each return to the scanning panel, including leaving the image viewer, reloads the
        // checks and re-evaluates Submit.
        if (panel == panelScanning)
        {
            if (_dbContext is null)
            {
                _dbContext = new CheckDbContext();
                // Migrate brings the local schema up to date before the first query runs against
                // it.
                _dbContext.Database.Migrate();
            }

            _dbContext.Checks.Load();
            // The grid binds to the context's local cache, so checks added and saved in
            // _ranger_TransportItemInPocket appear in the grid, and rows removed from the grid
            // become deletions on the next SaveChanges.
            checksBindingSource.DataSource = _dbContext.Checks.Local.ToBindingList();

            if (_odataContext is null)
            {
                _odataContext = new Default.Container(new Uri(new Uri(ImagingUtilityConsts.ApiBaseUri), "api/merchant-portal/odata/"));
                _odataContext.BuildingRequest += OdataContext_BuildingRequest;
            }

            // DataSource is assigned only once, so the count query and the auto-selection below
            // run on the first visit to the scanning panel only.
            if (merchantLookUp.Properties.DataSource is null)
            {
                merchantLookUp.Properties.DataSource = merchantLookupSource;

                // Uses the same RecoveryService filter as the lookup source's fixed filter; with
                // exactly one match it is preselected, while with zero or two or more matches the
                // user must pick.
                var rsVendorCount = _odataContext.UserProfileMerchants.Where(p => p.RecoveryService).Count();
                if (rsVendorCount == 1)
                {
                    var selectedMerchant = _odataContext.UserProfileMerchants.Where(p => p.RecoveryService).FirstOrDefault();
                    if (selectedMerchant != null)
                    {
                        _selectedMerchant = selectedMerchant;
                        // This fires EditValueChanged, which finds _selectedMerchant already
                        // matching the Id, so no second query is made, and then enables Scan.
                        merchantLookUp.EditValue = selectedMerchant.Id;
                    }
                }
            }

            SubmitEnabledLogic();
        }

        panel.BringToFront();
        panel.Visible = true;
    }

    private void btnLogin_Click(object sender, EventArgs e)
    {
        // Routes through the menu item so the button shares its re-entry guard and caption logic.
        menuItemLoginLogout.PerformClick();
    }

    private void SetFocusByCheckId(int checkId)
    {
        // LocateByValue may finish asynchronously: if it returns OperationInProgress,
        // OnCheckRowSearchComplete focuses the row later; otherwise the returned handle is used at
        // once.
        var locateHandle = gridViewChecks.LocateByValue("Id", checkId, OnCheckRowSearchComplete);

        if (locateHandle != DevExpress.Data.DataController.OperationInProgress && gridViewChecks.IsValidRowHandle(locateHandle))
        {
            gridViewChecks.FocusedRowHandle = locateHandle;
        }
    }

    void OnCheckRowSearchComplete(object rh)
    {
        var checkRowHandle = (int)rh;
        if (gridViewChecks.IsValidRowHandle(checkRowHandle))
        {
            gridViewChecks.FocusedRowHandle = checkRowHandle;
        }
    }

    private void btnScanChecks_Click(object sender, EventArgs e)
    {
        try
        {
            // The button is disabled up front and re-evaluated in the finally block, so every
            // early return leaves it in a consistent state.
            btnScanChecks.Enabled = false;

            if (btnScanChecks.Text == _stopText)
            {
                _ranger?.StopFeeding();
                return;
            }

            if (_ranger is null)
            {
                var initializeResult = SetupRanger();
                if (!initializeResult.Success)
                {
                    XtraMessageBox.Show(initializeResult.Message, "Scanner Initialization Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // From "Transport Shut Down" (0) the scanner must start up first, and feeding begins
            // later when state 4 is reported; from "Ready To Feed" (4) feeding starts immediately;
            // any other state only shows a warning.
            if (_ranger!.GetTransportState() == 0)
            {
                // The flag is set before StartUp so it is already in place whenever the
                // ready-to-feed state is reported, and it is cleared again if StartUp returns
                // false.
                _scanOnReadyToFeed = true;

                if (!_ranger.StartUp())
                {
                    _scanOnReadyToFeed = false;
                    XtraMessageBox.Show($"Scanner initialization failed calling StartUp.", "Scanner Initialization Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else if (_ranger.GetTransportState() == 4)
            {
                _ranger.StartFeeding(0, 0);
            }
            else
            {
                XtraMessageBox.Show("Scanner was not in the Ready to Feed state.", "Not Ready", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        finally
        {
            ScanChecksEnabledLogic();
        }
    }

    private void ScanChecksEnabledLogic()
    {
        // For example, with a merchant selected and the scanner feeding (5), the button stays
        // enabled so it can act as Stop; in "Transport Starting Up" (1) it is disabled.
        btnScanChecks.Enabled = _selectedMerchant is not null && (_ranger is null || _ranger.GetTransportState() is 0 or 4 or 5);
    }

    private void SubmitEnabledLogic()
    {
        if (InvokeRequired)
        {
            BeginInvoke(new SubmitEnabledLogicDelegate(SubmitEnabledLogic));
            return;
        }

        // Submit needs a successful login, an open database, at least one stored check and no
        // upload already running.
        btnSubmit.Enabled = _loginResult is not null && !_loginResult.IsError && _dbContext is not null && _dbContext.Checks.Any() && !bwSubmitBatch.IsBusy;
    }

    private delegate void SubmitEnabledLogicDelegate();

    private void timerStartFeeding_Tick(object sender, EventArgs e)
    {
        // The guard plus disabling the timer makes each arming fire StartFeeding only once,
        // outside the TransportNewState handler that armed it.
        if (timerStartFeeding.Enabled)
        {
            timerStartFeeding.Enabled = false;
            _ranger!.StartFeeding(0, 0);
        }
    }

    private void merchantLookupSource_GetSource(object sender, GetSourceEventArgs e)
    {
        // Hands the merchant set to the instant-feedback source, which applies the designer's
        // fixed RecoveryService filter; the query is null until ShowPanel has built the OData
        // context.
        e.Query = _odataContext?.UserProfileMerchants;
    }

    private void OdataContext_BuildingRequest(object? sender, BuildingRequestEventArgs e)
    {
        e.Headers.Add("Authorization", $"Bearer {_loginResult?.AccessToken}");
    }

    private void merchantLookUp_Popup(object sender, EventArgs e)
    {
        var popupControl = (sender as SearchLookUpEdit)!.GetPopupEditForm();
        // Widens the popup to 800 pixels so the four merchant columns fit.
        popupControl!.Width = 800;
    }

    private void merchantLookUp_EditValueChanged(object sender, EventArgs e)
    {
        // A null or empty-Guid value clears the selection; otherwise the merchant is re-queried
        // only when its Id differs from the one already held, which avoids a round trip after
        // ShowPanel's preselection.
        if (merchantLookUp.EditValue is null || merchantLookUp.EditValue is Guid editGuid && editGuid == Guid.Empty)
        {
            _selectedMerchant = null;
        }
        else if (_selectedMerchant is null || _selectedMerchant.Id != merchantLookUp.EditValue as Guid?)
        {
            _selectedMerchant = _odataContext!.UserProfileMerchants.Where(p => p.Id == merchantLookUp.EditValue as Guid?).FirstOrDefault()!;
        }

        ScanChecksEnabledLogic();
    }

    private void gridChecks_EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
    {
        if (e.Button.ButtonType is NavigatorButtonType.Remove)
        {
            // Marking the click handled keeps the navigator from removing rows on its own, so
            // nothing is deleted unless the user confirms.
            e.Handled = true;

            if (XtraMessageBox.Show("Delete selected records?", "Confirmation", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            gridViewChecks.DeleteSelectedRows();
            // DeleteSelectedRows removes the rows from the bound local list, and SaveChanges then
            // writes those deletions to the database.
            _dbContext!.SaveChanges();
            SubmitEnabledLogic();
        }
    }

    private void menuItemViewLogFile_ItemClick(object? sender, ItemClickEventArgs e)
    {
        // The log directory is opened through the shell, which shows it in the system's file
        // browser.
        Process.Start(new ProcessStartInfo()
        {
            FileName = ImagingUtilityConsts.LogDirectory,
            UseShellExecute = true
        });
    }

    private void checksBindingSource_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
    {
        // Any add, removal or reset of the bound checks re-evaluates whether Submit is allowed.
        SubmitEnabledLogic();
    }

    private void ClearStatusText(string text, TimeSpan? delay = null)
    {
        // Only one clear can be pending; a request made while the timer runs is ignored, so the
        // first scheduled text and delay win.
        if (!timerClearStatusText.Enabled)
        {
            timerClearStatusText.Tag = text;
            // Without a delay the clear happens after 100 ms.
            timerClearStatusText.Interval = (int)(delay ?? TimeSpan.FromMilliseconds(100)).TotalMilliseconds;
            timerClearStatusText.Enabled = true;
        }
    }

    private void timerClearStatusText_Tick(object sender, EventArgs e)
    {
        if (timerClearStatusText.Enabled)
        {
            timerClearStatusText.Enabled = false;
            var currentText = (string?)timerClearStatusText.Tag;
            timerClearStatusText.Tag = null;
            timerClearStatusText.Interval = 100;

            // The status is cleared only if it still shows the scheduled text: if "Login
            // successful" was scheduled but another message replaced it within the five seconds,
            // that newer message stays.
            if (!string.IsNullOrEmpty(currentText) && barItemStatus.Caption == currentText)
            {
                UpdateStatusText("");
            }
        }
    }

    private void btnSubmit_Click(object sender, EventArgs e)
    {
        // The Enabled check stops a second submit, since DoEvents below pumps messages while the
        // upload runs.
        if (btnSubmit.Enabled)
        {
            btnSubmit.Enabled = false;

            try
            {
                // Feeding is stopped first so no checks are added while the batch is being
                // packaged.
                _ranger?.StopFeeding();

                if (ValidateBatch())
                {
                    UpdateStatusText("Preparing batch for upload...");
                    bwSubmitBatch.RunWorkerAsync();
                    // Waiting here until the worker finishes means the finally block's
                    // SubmitEnabledLogic sees IsBusy as false.
                    while (bwSubmitBatch.IsBusy)
                    {
                        Application.DoEvents();
                    }
                }
            }
            finally
            {
                SubmitEnabledLogic();
            }
        }
    }

    private bool ValidateBatch()
    {
        // Every failed rule is added to one message, separated by newlines, so both problems can
        // be reported in a single box.
        string message = "";

        if (!_dbContext!.Checks.Any())
        {
            message += (!string.IsNullOrEmpty(message) ? "\n" : "") + "No checks to submit";
        }

        // An empty MerchantId comes from scans made while no merchant was selected.
        if (_dbContext!.Checks.Any(p => p.MerchantId == Guid.Empty))
        {
            message += (!string.IsNullOrEmpty(message) ? "\n" : "") + "Delete checks with no valid location";
        }

        if (!string.IsNullOrEmpty(message))
        {
            XtraMessageBox.Show(message, "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        return true;
    }

    private void DeleteAllChecks()
    {
        if (InvokeRequired)
        {
            // The worker thread calls this, so it posts the deletion to the UI thread, where the
            // context and its bound list live, and returns without waiting.
            BeginInvoke(new DeleteAllChecksDelegate(DeleteAllChecks));
            return;
        }

        // Removes every stored check, and the grid's bound list follows the context.
        _dbContext!.Checks.RemoveRange(_dbContext!.Checks);
        _dbContext!.SaveChanges();
    }

    private delegate void DeleteAllChecksDelegate();

    private void bwSubmitBatch_DoWork(object? sender, DoWorkEventArgs e)
    {
        var worker = sender as BackgroundWorker;

        using var zipStream = new MemoryStream();

        // leaveOpen keeps zipStream usable after the archive is disposed; disposing the archive at
        // the end of this block finishes the zip in the stream before it is uploaded.
        using (var zipArchive = new ZipArchive(zipStream, ZipArchiveMode.Create, true))
        {
            // ValidateBatch has already required at least one check, so the progress division
            // below never divides by zero.
            var totalChecks = _dbContext!.Checks.Count();
            var checkCount = 0;

            var fileList = new List<CheckRecord>();

            foreach (var check in _dbContext.Checks.ToList())
            {
                checkCount++;

                var parseResult = _micrParser.Parse(check.MICR);

                // Each CSV row names its image entries "{Id}F.tif" and "{Id}B.tif", the same names
                // used for the zip entries below; business checks and money orders map to
                // "BusinessChecking", and everything else maps to "PersonalChecking".
                var checkRecord = new CheckRecord()
                {
                    MerchantId = check.MerchantId,
                    Micr = parseResult.NormalizedMicr,
                    RouteNumber = parseResult.Route,
                    AccountNumber = parseResult.Account,
                    CheckNumber = parseResult.Check,
                    AccountType = parseResult.IsBusinessCheckOrMoneyOrder ? "BusinessChecking" : "PersonalChecking",
                    FaceAmount = parseResult.Amount!.GetValueOrDefault(),
                    FrontImage = $"{check.Id}F.tif",
                    BackImage = $"{check.Id}B.tif"
                };

                fileList.Add(checkRecord);

                using (var writer = zipArchive.CreateEntry(checkRecord.FrontImage).Open())
                {
                    // A null image is written as an empty entry, so every row still has both
                    // files.
                    writer.Write(check.FrontImage ?? Array.Empty<byte>(), 0, check.FrontImage?.Length ?? 0);
                }

                using (var writer = zipArchive.CreateEntry(checkRecord.BackImage).Open())
                {
                    writer.Write(check.BackImage ?? Array.Empty<byte>(), 0, check.BackImage?.Length ?? 0);
                }

                // For example, the 3rd of 4 checks reports (3 / 4) * 100 = 75.
                var progress = (int)(((double)checkCount / totalChecks) * 100);
                worker!.ReportProgress(progress, "Preparing batch for upload...");
            }

            using var ms = new MemoryStream();
            using var tw = new StreamWriter(ms);
            using var csv = new CsvWriter(tw, CultureInfo.InvariantCulture, false);

            csv.WriteRecords(fileList);
            // Flushing pushes the buffered CSV text into ms before it is rewound and copied into
            // the checks.csv entry.
            tw.Flush();

            ms.Position = 0;

            using (var writer = zipArchive.CreateEntry("checks.csv").Open())
            {
                ms.CopyTo(writer);
            }
        }

        // Progress restarts at 0 for the upload phase; the worker is passed along so UploadBatch
        // can report through it.
        worker!.ReportProgress(0, "Uploading...");

        if (_apiHelper.UploadBatch(worker, zipStream, _loginResult?.AccessToken))
        {
            worker.ReportProgress(100, "Upload Complete. Deleting Batch...");
            DeleteAllChecks();
        }
        else
        {
            worker.ReportProgress(0, $"Upload Failed! Check the Log for more info.");
            // Throwing makes the failure reach RunWorkerCompleted through e.Error, where it is
            // logged and shown to the user.
            throw new Exception("Upload Failed! Check the Log for more info.");
        }
    }

    private void bwSubmitBatch_ProgressChanged(object? sender, ProgressChangedEventArgs e)
    {
        // Runs on the UI thread; UserState carries the status text that goes with the percentage.
        UpdateStatusProgress(e.ProgressPercentage);

        if (e.UserState is not null)
        {
            UpdateStatusText((string)e.UserState);
        }
    }

    private void bwSubmitBatch_RunWorkerCompleted(object? sender, RunWorkerCompletedEventArgs e)
    {
        // There are three outcomes: on error the exception is logged and shown, a cancellation
        // only resets the progress, and on success the message is cleared after five seconds.
        if (e.Error is not null)
        {
            UpdateStatusText($"An error occurred.");
            UpdateStatusProgress(0);
            _logger.LogError(e.Error, "Submit Batch Exception");
            XtraMessageBox.Show(e.Error.Message, "Submit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        else if (e.Cancelled)
        {
            UpdateStatusText($"Submit Cancelled.");
            UpdateStatusProgress(0);
        }
        else
        {
            UpdateStatusProgress(0);
            UpdateStatusText("Checks submitted successfully");
            ClearStatusText("Checks submitted successfully", TimeSpan.FromSeconds(5));
        }
    }

    private void menuItemUsageGuide_ItemClick(object? sender, ItemClickEventArgs e)
    {
        // Opens the usage guide in the default browser through the shell.
        Process.Start(new ProcessStartInfo()
        {
            FileName = "https://help.imaging.example/ck/support",
            UseShellExecute = true
        });
    }

    private void menuItemAbout_ItemClick(object? sender, ItemClickEventArgs e)
    {
        ShowAboutBox();
    }

    public void ShowAboutBox()
    {
        // Get product name from the assembly attributes
        var assembly = System.Reflection.Assembly.GetExecutingAssembly();
        // Falls back to "Imaging Utility" when the assembly has no product attribute.
        string? product = assembly.GetCustomAttribute<System.Reflection.AssemblyProductAttribute>()?.Product ?? "Imaging Utility";

        // Get version number from the assembly
        string version = assembly.GetName().Version!.ToString();

        // Get copyright info
        string copyright = $"© {DateTime.Today.Year} Calbenor, LLC";

        // Get website and email links
        string links = $"{ImagingUtilityConsts.AboutWebsite}\n\n{ImagingUtilityConsts.AboutEmail}";

        // Display the information in the About box
        XtraMessageBox.Show($"{product}\n\nVersion {version}\n\n{links}\n\n{copyright}", "About", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    private void gridViewChecks_Click(object sender, EventArgs e)
    {
        var gridView = (sender as GridView)!;
        // The cursor position is converted to grid coordinates to find the cell that was clicked.
        var clientPoint = gridView.GridControl.PointToClient(Cursor.Position);
        var hitInfo = gridView.CalcHitInfo(clientPoint);

        if (hitInfo.InRowCell)
        {
            // Only clicks on the two image columns with non-empty bytes open the viewer; other
            // cells do nothing.
            if (hitInfo.Column.FieldName == "FrontImage" || hitInfo.Column.FieldName == "BackImage")
            {
                byte[]? imageData = gridView.GetRowCellValue(hitInfo.RowHandle, hitInfo.Column) as byte[];
                if (imageData != null && imageData.Length > 0)
                {
                    ShowImage(imageData);
                }
            }
        }
    }

    private void ShowImage(byte[] imageData)
    {
        // The stream stays open: GDI+ reads from it for as long as the image lives.
        var ms = new MemoryStream(imageData);
        var image = System.Drawing.Image.FromStream(ms);
        pictureBoxImageDisplay.Image = image;
        // The image-display branch of ShowPanel does not touch the data, so the grid keeps its
        // state behind the viewer.
        ShowPanel(panelImageDisplay);
    }

    private void pictureBoxImageDisplay_Click(object sender, EventArgs e)
    {
        // Both the picture and its caption label route here, and returning to the scanning panel
        // reloads the checks.
        ShowPanel(panelScanning);
    }

    private SetupRangerResult SetupRanger()
    {
        var result = new SetupRangerResult() { Success = false, Message = "Unknown error" };

        try
        {
            // The control is hosted hidden on the form, and adding it to Controls between
            // BeginInit and EndInit is what sets it up; its events drive the rest of the scanning
            // flow.
            _ranger = new AxRANGERLib.AxRanger();
            _ranger.BeginInit();
            _ranger.Enabled = true;
            _ranger.Location = new System.Drawing.Point(0, 0);
            _ranger.Name = "_ranger";
            _ranger.Size = new System.Drawing.Size(96, 93);
            _ranger.TabIndex = 4;
            _ranger.Visible = false;
            _ranger.TransportNewState += _ranger_TransportNewState;
            _ranger.TransportChangeOptionsState += _ranger_TransportChangeOptionsState;
            _ranger.TransportFeedingStopped += _ranger_TransportFeedingStopped;
            _ranger.TransportNewItem += _ranger_TransportNewItem;
            _ranger.TransportSetItemOutput += _ranger_TransportSetItemOutput;
            _ranger.TransportItemInPocket += _ranger_TransportItemInPocket;
            _ranger.TransportIsDead += _ranger_TransportIsDead;
            this.Controls.Add(_ranger);
            _ranger.EndInit();

            result.Success = true;
            result.Message = "Success";
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Ranger Initialization Error");
            result.Message = ex.Message;

            // On failure a partly built control is removed and disposed, so the next Scan click
            // starts from scratch.
            if (_ranger is not null)
            {
                this.Controls.Remove(_ranger);
                _ranger.Dispose();
                _ranger = null;
            }
        }

        return result;
    }

    private void _ranger_TransportChangeOptionsState(object sender, _DRangerEvents_TransportChangeOptionsStateEvent e)
    {
        // Options are set only when entering this state from "Transport Starting Up" (1): both
        // sides of the first image set are enabled, the other image sets are disabled, OCR is
        // turned on, and EnableOptions commits the changes.
        if (e.previousState == 1)
        {
            _ranger!.SetGenericOption("OptionalDevices", "NeedImaging", "True");
            _ranger!.SetGenericOption("OptionalDevices", "NeedFrontImage1", "True");
            _ranger!.SetGenericOption("OptionalDevices", "NeedRearImage1", "True");
            _ranger!.SetGenericOption("OptionalDevices", "NeedFrontImage2", "False");
            _ranger!.SetGenericOption("OptionalDevices", "NeedRearImage2", "False");
            _ranger!.SetGenericOption("OptionalDevices", "NeedFrontImage3", "False");
            _ranger!.SetGenericOption("OptionalDevices", "NeedRearImage3", "False");
            _ranger!.SetGenericOption("OptionalDevices", "NeedFrontImage4", "False");
            _ranger!.SetGenericOption("OptionalDevices", "NeedRearImage4", "False");
            _ranger!.SetGenericOption("OptionalDevices", "NeedOcr", "true");
            _ranger!.SetGenericOption("OptionalDevices", "NeedOcrReader1", "true");
            _ranger!.SetGenericOption("OcrReader1", "Font", "E13B");

            _ranger!.EnableOptions();
        }
    }

    private void _ranger_TransportIsDead(object? sender, EventArgs e)
    {
        XtraMessageBox.Show($"Scanner initialization failed. Unable to communicate with the scanner, verify that the scanner is connected and functioning properly with RangerFlex.", "Scanner Initialization Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    private void _ranger_TransportNewState(object sender, _DRangerEvents_TransportNewStateEvent e)
    {
        UpdateRangerStatusDisplay(e.currentState);

        // Feeding (5) turns the button into Stop; every other state shows Scan.
        btnScanChecks.Text = (e.currentState is 5 ? _stopText : _scanText);

        ScanChecksEnabledLogic();

        if (e.currentState is 4)
        {
            // A Scan click that started the scanner from shutdown now arms the timer, which starts
            // feeding on its next tick.
            if (_scanOnReadyToFeed)
            {
                _scanOnReadyToFeed = false;
                timerStartFeeding.Enabled = true;
            }
        }
        else if (e.currentState is 0)
        {
            if (_closeOnShutdown)
            {
                // Finishes a close that OnClosing postponed; this pass succeeds because the state
                // is now 0.
                Close();
            }
        }
    }

    private void _ranger_TransportFeedingStopped(object? sender, _DRangerEvents_TransportFeedingStoppedEvent e)
    {
        // Only reason 1 resets the button text here; other stops leave it to the next
        // TransportNewState event.
        if (e.reason == 1)
        {
            btnScanChecks.Text = _scanText;
        }

        SubmitEnabledLogic();
    }

    private void _ranger_TransportNewItem(object? sender, EventArgs e)
    {
        // The item id is requested for each new item; its return value is not used.
        _ranger!.GetItemID();
    }

    private void _ranger_TransportSetItemOutput(object sender, _DRangerEvents_TransportSetItemOutputEvent e)
    {
        // Every item is routed to logical pocket 1.
        _ranger!.SetTargetLogicalPocket(1);
    }

    private void _ranger_TransportItemInPocket(object sender, _DRangerEvents_TransportItemInPocketEvent e)
    {
        // The image bytes are copied out of scanner-owned memory into managed arrays, using the
        // lengths the control reports, so they can be stored.
        var frontImageLength = _ranger!.GetImageByteCount(0, 0);
        var frontImage = new byte[frontImageLength];
        Marshal.Copy(new IntPtr(_ranger.GetImageAddress(0, 0)), frontImage, 0, frontImageLength);

        var backImageLength = _ranger.GetImageByteCount(1, 0);
        var backImage = new byte[backImageLength];
        Marshal.Copy(new IntPtr(_ranger.GetImageAddress(1, 0)), backImage, 0, backImageLength);

        var micr = _micrParser.NormalizeMicr(_ranger.GetMicrText(1).Trim());
        // If the normalized MICR text contains no "o" in either case, the OCR reader's text is
        // normalized and used instead.
        if (micr.IndexOf("o", StringComparison.InvariantCultureIgnoreCase) < 0)
        {
            micr = _micrParser.NormalizeMicr(_ranger.GetOcrText(1).Trim());
        }

        var checkRecord = new Models.Check()
        {
            ScanDate = DateTime.Now,
            Location = _selectedMerchant?.LegalName,
            MICR = micr,
            MerchantId = _selectedMerchant?.Id ?? Guid.Empty,
            FrontImage = frontImage,
            BackImage = backImage
        };

        _dbContext!.Checks.Add(checkRecord);
        _dbContext!.SaveChanges();

        // After SaveChanges, checkRecord.Id holds the saved key, which is used to focus the new
        // row in the grid.
        SetFocusByCheckId(checkRecord.Id);

        SubmitEnabledLogic();
    }

    /// <summary>
    /// Carries the setup outcome back to btnScanChecks_Click, whose error box shows Message.
    /// </summary>
    private class SetupRangerResult
    {
        public bool Success { get; set; }
        public string? Message { get; set; }
    }
}
