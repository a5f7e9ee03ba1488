namespace Calbenor.PlatformNext.ImagingUtility;

partial class MainForm
{
    private System.ComponentModel.IContainer components = null!;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        barManager1 = new DevExpress.XtraBars.BarManager(components);
        barMainMenu = new DevExpress.XtraBars.Bar();
        menuFile = new DevExpress.XtraBars.BarSubItem();
        menuItemLoginLogout = new DevExpress.XtraBars.BarButtonItem();
        menuItemExit = new DevExpress.XtraBars.BarButtonItem();
        menuHelp = new DevExpress.XtraBars.BarSubItem();
        menuItemAbout = new DevExpress.XtraBars.BarButtonItem();
        menuItemUsageGuide = new DevExpress.XtraBars.BarButtonItem();
        menuItemViewLogFile = new DevExpress.XtraBars.BarButtonItem();
        barFooter = new DevExpress.XtraBars.Bar();
        barItemStatus = new DevExpress.XtraBars.BarStaticItem();
        barItemRangerStatus = new DevExpress.XtraBars.BarStaticItem();
        barItemProgress = new DevExpress.XtraBars.BarEditItem();
        repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
        barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        barLinkContainerItem1 = new DevExpress.XtraBars.BarLinkContainerItem();
        panelLogin = new DevExpress.XtraEditors.PanelControl();
        btnLogin = new DevExpress.XtraEditors.SimpleButton();
        panelScanning = new DevExpress.XtraEditors.PanelControl();
        tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
        gridChecks = new DevExpress.XtraGrid.GridControl();
        checksBindingSource = new System.Windows.Forms.BindingSource(components);
        svgImageCollection1 = new DevExpress.Utils.SvgImageCollection(components);
        gridViewChecks = new DevExpress.XtraGrid.Views.Grid.GridView();
        colId = new DevExpress.XtraGrid.Columns.GridColumn();
        colScanDate = new DevExpress.XtraGrid.Columns.GridColumn();
        colMICR = new DevExpress.XtraGrid.Columns.GridColumn();
        colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
        colMerchantId = new DevExpress.XtraGrid.Columns.GridColumn();
        colFrontImage = new DevExpress.XtraGrid.Columns.GridColumn();
        colBackImage = new DevExpress.XtraGrid.Columns.GridColumn();
        btnSubmit = new DevExpress.XtraEditors.SimpleButton();
        btnScanChecks = new DevExpress.XtraEditors.SimpleButton();
        merchantLookUp = new DevExpress.XtraEditors.SearchLookUpEdit();
        searchLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
        gcLegalName = new DevExpress.XtraGrid.Columns.GridColumn();
        gcDbaName = new DevExpress.XtraGrid.Columns.GridColumn();
        gcExternalId = new DevExpress.XtraGrid.Columns.GridColumn();
        gcIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
        labelControl1 = new DevExpress.XtraEditors.LabelControl();
        timerStartFeeding = new System.Windows.Forms.Timer(components);
        merchantLookupSource = new DevExpress.Data.ODataLinq.ODataInstantFeedbackSource();
        timerClearStatusText = new System.Windows.Forms.Timer(components);
        bwSubmitBatch = new System.ComponentModel.BackgroundWorker();
        panelImageDisplay = new DevExpress.XtraEditors.PanelControl();
        labelClickToClose = new System.Windows.Forms.Label();
        pictureBoxImageDisplay = new System.Windows.Forms.PictureBox();
        ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemProgressBar1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)panelLogin).BeginInit();
        panelLogin.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)panelScanning).BeginInit();
        panelScanning.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
        tablePanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridChecks).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checksBindingSource).BeginInit();
        ((System.ComponentModel.ISupportInitialize)svgImageCollection1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gridViewChecks).BeginInit();
        ((System.ComponentModel.ISupportInitialize)merchantLookUp.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)searchLookUpEdit1View).BeginInit();
        ((System.ComponentModel.ISupportInitialize)panelImageDisplay).BeginInit();
        panelImageDisplay.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pictureBoxImageDisplay).BeginInit();
        SuspendLayout();
        // 
        // barManager1
        // 
        barManager1.AllowCustomization = false;
        barManager1.AllowMoveBarOnToolbar = false;
        barManager1.AllowQuickCustomization = false;
        barManager1.AllowShowToolbarsPopup = false;
        barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { barMainMenu, barFooter });
        barManager1.DockControls.Add(barDockControlTop);
        barManager1.DockControls.Add(barDockControlBottom);
        barManager1.DockControls.Add(barDockControlLeft);
        barManager1.DockControls.Add(barDockControlRight);
        barManager1.Form = this;
        barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { menuFile, menuItemLoginLogout, menuItemExit, menuHelp, menuItemAbout, menuItemViewLogFile, barItemStatus, barItemProgress, barItemRangerStatus, barLinkContainerItem1, menuItemUsageGuide });
        barManager1.MainMenu = barMainMenu;
        barManager1.MaxItemId = 14;
        barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemProgressBar1 });
        barManager1.StatusBar = barFooter;
        // 
        // barMainMenu
        // 
        barMainMenu.BarName = "Main menu";
        barMainMenu.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
        barMainMenu.DockCol = 0;
        barMainMenu.DockRow = 0;
        barMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
        barMainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(menuFile), new DevExpress.XtraBars.LinkPersistInfo(menuHelp) });
        barMainMenu.OptionsBar.DrawDragBorder = false;
        barMainMenu.OptionsBar.MultiLine = true;
        barMainMenu.OptionsBar.UseWholeRow = true;
        barMainMenu.Text = "Main menu";
        // 
        // menuFile
        // 
        menuFile.Caption = "File";
        menuFile.Id = 0;
        menuFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(menuItemLoginLogout), new DevExpress.XtraBars.LinkPersistInfo(menuItemExit) });
        menuFile.Name = "menuFile";
        // 
        // menuItemLoginLogout
        // 
        menuItemLoginLogout.Caption = "Login";
        menuItemLoginLogout.Id = 2;
        menuItemLoginLogout.Name = "menuItemLoginLogout";
        menuItemLoginLogout.ItemClick += menuItemLoginLogout_ItemClick;
        // 
        // menuItemExit
        // 
        menuItemExit.Caption = "Exit";
        menuItemExit.Id = 3;
        menuItemExit.Name = "menuItemExit";
        menuItemExit.ItemClick += menuItemExit_ItemClick;
        // 
        // menuHelp
        // 
        menuHelp.Caption = "Help";
        menuHelp.Id = 4;
        menuHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(menuItemAbout), new DevExpress.XtraBars.LinkPersistInfo(menuItemUsageGuide), new DevExpress.XtraBars.LinkPersistInfo(menuItemViewLogFile) });
        menuHelp.Name = "menuHelp";
        // 
        // menuItemAbout
        // 
        menuItemAbout.Caption = "About";
        menuItemAbout.Id = 5;
        menuItemAbout.Name = "menuItemAbout";
        menuItemAbout.ItemClick += menuItemAbout_ItemClick;
        // 
        // menuItemUsageGuide
        // 
        menuItemUsageGuide.Caption = "Usage Guide";
        menuItemUsageGuide.Id = 13;
        menuItemUsageGuide.Name = "menuItemUsageGuide";
        menuItemUsageGuide.ItemClick += menuItemUsageGuide_ItemClick;
        // 
        // menuItemViewLogFile
        // 
        menuItemViewLogFile.Caption = "View Log Files";
        menuItemViewLogFile.Id = 6;
        menuItemViewLogFile.Name = "menuItemViewLogFile";
        menuItemViewLogFile.ItemClick += menuItemViewLogFile_ItemClick;
        // 
        // barFooter
        // 
        barFooter.BarName = "Footer bar";
        barFooter.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
        barFooter.DockCol = 0;
        barFooter.DockRow = 0;
        barFooter.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
        barFooter.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barItemStatus), new DevExpress.XtraBars.LinkPersistInfo(barItemRangerStatus), new DevExpress.XtraBars.LinkPersistInfo(barItemProgress) });
        barFooter.OptionsBar.AllowQuickCustomization = false;
        barFooter.OptionsBar.DrawDragBorder = false;
        barFooter.OptionsBar.UseWholeRow = true;
        barFooter.Text = "Status bar";
        // 
        // barItemStatus
        // 
        barItemStatus.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
        barItemStatus.Caption = "Login to get started";
        barItemStatus.Id = 7;
        barItemStatus.MinWidth = 300;
        barItemStatus.Name = "barItemStatus";
        barItemStatus.Size = new System.Drawing.Size(300, 0);
        barItemStatus.Width = 300;
        // 
        // barItemRangerStatus
        // 
        barItemRangerStatus.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
        barItemRangerStatus.Id = 9;
        barItemRangerStatus.MinWidth = 250;
        barItemRangerStatus.Name = "barItemRangerStatus";
        barItemRangerStatus.Size = new System.Drawing.Size(250, 0);
        barItemRangerStatus.Width = 250;
        // 
        // barItemProgress
        // 
        barItemProgress.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
        barItemProgress.Caption = "barEditItem1";
        barItemProgress.Edit = repositoryItemProgressBar1;
        barItemProgress.Id = 8;
        barItemProgress.Name = "barItemProgress";
        barItemProgress.Size = new System.Drawing.Size(100, 0);
        // 
        // repositoryItemProgressBar1
        // 
        repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
        // 
        // barDockControlTop
        // 
        barDockControlTop.CausesValidation = false;
        barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
        barDockControlTop.Location = new System.Drawing.Point(0, 0);
        barDockControlTop.Manager = barManager1;
        barDockControlTop.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
        barDockControlTop.Size = new System.Drawing.Size(1022, 42);
        // 
        // barDockControlBottom
        // 
        barDockControlBottom.CausesValidation = false;
        barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        barDockControlBottom.Location = new System.Drawing.Point(0, 496);
        barDockControlBottom.Manager = barManager1;
        barDockControlBottom.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
        barDockControlBottom.Size = new System.Drawing.Size(1022, 42);
        // 
        // barDockControlLeft
        // 
        barDockControlLeft.CausesValidation = false;
        barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
        barDockControlLeft.Location = new System.Drawing.Point(0, 42);
        barDockControlLeft.Manager = barManager1;
        barDockControlLeft.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
        barDockControlLeft.Size = new System.Drawing.Size(0, 454);
        // 
        // barDockControlRight
        // 
        barDockControlRight.CausesValidation = false;
        barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
        barDockControlRight.Location = new System.Drawing.Point(1022, 42);
        barDockControlRight.Manager = barManager1;
        barDockControlRight.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
        barDockControlRight.Size = new System.Drawing.Size(0, 454);
        // 
        // barLinkContainerItem1
        // 
        barLinkContainerItem1.Caption = "barLinkContainerItem1";
        barLinkContainerItem1.Id = 12;
        barLinkContainerItem1.Name = "barLinkContainerItem1";
        // 
        // panelLogin
        // 
        panelLogin.Controls.Add(btnLogin);
        panelLogin.Dock = System.Windows.Forms.DockStyle.Fill;
        panelLogin.Location = new System.Drawing.Point(0, 42);
        panelLogin.Name = "panelLogin";
        panelLogin.Size = new System.Drawing.Size(1022, 454);
        panelLogin.TabIndex = 4;
        panelLogin.Visible = false;
        // 
        // btnLogin
        // 
        btnLogin.Anchor = System.Windows.Forms.AnchorStyles.None;
        btnLogin.Location = new System.Drawing.Point(411, 212);
        btnLogin.Name = "btnLogin";
        btnLogin.Size = new System.Drawing.Size(200, 30);
        btnLogin.TabIndex = 0;
        btnLogin.Text = "Login to get started";
        btnLogin.Click += btnLogin_Click;
        // 
        // panelScanning
        // 
        panelScanning.Controls.Add(tablePanel1);
        panelScanning.Dock = System.Windows.Forms.DockStyle.Fill;
        panelScanning.Location = new System.Drawing.Point(0, 42);
        panelScanning.Name = "panelScanning";
        panelScanning.Size = new System.Drawing.Size(1022, 454);
        panelScanning.TabIndex = 5;
        panelScanning.Visible = false;
        // 
        // tablePanel1
        // 
        tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 550F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F) });
        tablePanel1.Controls.Add(gridChecks);
        tablePanel1.Controls.Add(btnSubmit);
        tablePanel1.Controls.Add(btnScanChecks);
        tablePanel1.Controls.Add(merchantLookUp);
        tablePanel1.Controls.Add(labelControl1);
        tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        tablePanel1.Location = new System.Drawing.Point(2, 2);
        tablePanel1.Name = "tablePanel1";
        tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 27F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        tablePanel1.Size = new System.Drawing.Size(1018, 450);
        tablePanel1.TabIndex = 0;
        tablePanel1.UseSkinIndents = true;
        // 
        // gridChecks
        // 
        tablePanel1.SetColumn(gridChecks, 0);
        tablePanel1.SetColumnSpan(gridChecks, 4);
        gridChecks.DataSource = checksBindingSource;
        gridChecks.Dock = System.Windows.Forms.DockStyle.Fill;
        gridChecks.EmbeddedNavigator.Buttons.Append.Visible = false;
        gridChecks.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
        gridChecks.EmbeddedNavigator.Buttons.Edit.Enabled = false;
        gridChecks.EmbeddedNavigator.Buttons.Edit.Visible = false;
        gridChecks.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
        gridChecks.EmbeddedNavigator.Buttons.First.Visible = false;
        gridChecks.EmbeddedNavigator.Buttons.ImageList = svgImageCollection1;
        gridChecks.EmbeddedNavigator.Buttons.Last.Visible = false;
        gridChecks.EmbeddedNavigator.Buttons.Next.Visible = false;
        gridChecks.EmbeddedNavigator.Buttons.NextPage.Visible = false;
        gridChecks.EmbeddedNavigator.Buttons.Prev.Visible = false;
        gridChecks.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
        gridChecks.EmbeddedNavigator.Buttons.Remove.Hint = "Delete selected records";
        gridChecks.EmbeddedNavigator.Buttons.Remove.ImageIndex = 0;
        gridChecks.Location = new System.Drawing.Point(17, 102);
        gridChecks.MainView = gridViewChecks;
        gridChecks.MenuManager = barManager1;
        gridChecks.Name = "gridChecks";
        tablePanel1.SetRow(gridChecks, 2);
        gridChecks.Size = new System.Drawing.Size(984, 331);
        gridChecks.TabIndex = 4;
        gridChecks.UseEmbeddedNavigator = true;
        gridChecks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewChecks });
        // 
        // checksBindingSource
        // 
        checksBindingSource.DataSource = typeof(Models.Check);
        checksBindingSource.ListChanged += checksBindingSource_ListChanged;
        // 
        // svgImageCollection1
        // 
        svgImageCollection1.Add("actions_trash", "image://svgimages/icon builder/actions_trash.svg");
        svgImageCollection1.Add("actions_send", "image://svgimages/icon builder/actions_send.svg");
        // 
        // gridViewChecks
        // 
        gridViewChecks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colId, colScanDate, colMICR, colLocation, colMerchantId, colFrontImage, colBackImage });
        gridViewChecks.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
        gridViewChecks.GridControl = gridChecks;
        gridViewChecks.Name = "gridViewChecks";
        gridViewChecks.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
        gridViewChecks.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
        gridViewChecks.OptionsBehavior.Editable = false;
        gridViewChecks.OptionsCustomization.AllowColumnMoving = false;
        gridViewChecks.OptionsCustomization.AllowColumnResizing = false;
        gridViewChecks.OptionsCustomization.AllowFilter = false;
        gridViewChecks.OptionsCustomization.AllowGroup = false;
        gridViewChecks.OptionsCustomization.AllowQuickHideColumns = false;
        gridViewChecks.OptionsCustomization.AllowSort = false;
        gridViewChecks.OptionsSelection.EnableAppearanceFocusedCell = false;
        gridViewChecks.OptionsSelection.MultiSelect = true;
        gridViewChecks.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
        gridViewChecks.OptionsView.ShowGroupPanel = false;
        gridViewChecks.Click += gridViewChecks_Click;
        // 
        // colId
        // 
        colId.FieldName = "Id";
        colId.Name = "colId";
        // 
        // colScanDate
        // 
        colScanDate.DisplayFormat.FormatString = "d";
        colScanDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        colScanDate.FieldName = "ScanDate";
        colScanDate.MaxWidth = 100;
        colScanDate.MinWidth = 100;
        colScanDate.Name = "colScanDate";
        colScanDate.Visible = true;
        colScanDate.VisibleIndex = 1;
        colScanDate.Width = 100;
        // 
        // colMICR
        // 
        colMICR.FieldName = "MICR";
        colMICR.Name = "colMICR";
        colMICR.Visible = true;
        colMICR.VisibleIndex = 2;
        colMICR.Width = 350;
        // 
        // colLocation
        // 
        colLocation.FieldName = "Location";
        colLocation.Name = "colLocation";
        colLocation.Visible = true;
        colLocation.VisibleIndex = 3;
        // 
        // colMerchantId
        // 
        colMerchantId.FieldName = "MerchantId";
        colMerchantId.Name = "colMerchantId";
        // 
        // colFrontImage
        // 
        colFrontImage.FieldName = "FrontImage";
        colFrontImage.MaxWidth = 100;
        colFrontImage.MinWidth = 100;
        colFrontImage.Name = "colFrontImage";
        colFrontImage.Visible = true;
        colFrontImage.VisibleIndex = 4;
        colFrontImage.Width = 100;
        // 
        // colBackImage
        // 
        colBackImage.FieldName = "BackImage";
        colBackImage.MaxWidth = 100;
        colBackImage.MinWidth = 100;
        colBackImage.Name = "colBackImage";
        colBackImage.Visible = true;
        colBackImage.VisibleIndex = 5;
        colBackImage.Width = 100;
        // 
        // btnSubmit
        // 
        btnSubmit.AutoSize = true;
        tablePanel1.SetColumn(btnSubmit, 3);
        btnSubmit.Dock = System.Windows.Forms.DockStyle.Right;
        btnSubmit.Enabled = false;
        btnSubmit.ImageOptions.ImageIndex = 1;
        btnSubmit.ImageOptions.ImageList = svgImageCollection1;
        btnSubmit.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
        btnSubmit.Location = new System.Drawing.Point(926, 62);
        btnSubmit.Name = "btnSubmit";
        tablePanel1.SetRow(btnSubmit, 1);
        btnSubmit.Size = new System.Drawing.Size(75, 34);
        btnSubmit.TabIndex = 3;
        btnSubmit.Text = "Submit";
        btnSubmit.ToolTip = "Send batch for processing";
        btnSubmit.Click += btnSubmit_Click;
        // 
        // btnScanChecks
        // 
        btnScanChecks.AutoSize = true;
        tablePanel1.SetColumn(btnScanChecks, 1);
        btnScanChecks.Dock = System.Windows.Forms.DockStyle.Left;
        btnScanChecks.Enabled = false;
        btnScanChecks.Location = new System.Drawing.Point(567, 62);
        btnScanChecks.MinimumSize = new System.Drawing.Size(120, 0);
        btnScanChecks.Name = "btnScanChecks";
        tablePanel1.SetRow(btnScanChecks, 1);
        btnScanChecks.Size = new System.Drawing.Size(120, 34);
        btnScanChecks.TabIndex = 2;
        btnScanChecks.Text = "Scan Checks";
        btnScanChecks.Click += btnScanChecks_Click;
        // 
        // merchantLookUp
        // 
        tablePanel1.SetColumn(merchantLookUp, 0);
        merchantLookUp.Location = new System.Drawing.Point(17, 62);
        merchantLookUp.MenuManager = barManager1;
        merchantLookUp.Name = "merchantLookUp";
        merchantLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        merchantLookUp.Properties.DisplayMember = "LegalName";
        merchantLookUp.Properties.KeyMember = "Id";
        merchantLookUp.Properties.NullText = "Select a merchant";
        merchantLookUp.Properties.NullValuePrompt = "Select a merchant";
        merchantLookUp.Properties.PopupView = searchLookUpEdit1View;
        merchantLookUp.Properties.ValueMember = "Id";
        tablePanel1.SetRow(merchantLookUp, 1);
        merchantLookUp.Size = new System.Drawing.Size(544, 34);
        merchantLookUp.TabIndex = 1;
        merchantLookUp.Popup += merchantLookUp_Popup;
        merchantLookUp.EditValueChanged += merchantLookUp_EditValueChanged;
        // 
        // searchLookUpEdit1View
        // 
        searchLookUpEdit1View.AutoFillColumn = gcLegalName;
        searchLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gcLegalName, gcDbaName, gcExternalId, gcIsActive });
        searchLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
        searchLookUpEdit1View.Name = "searchLookUpEdit1View";
        searchLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
        searchLookUpEdit1View.OptionsView.ShowGroupPanel = false;
        searchLookUpEdit1View.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(gcLegalName, DevExpress.Data.ColumnSortOrder.Ascending) });
        // 
        // gcLegalName
        // 
        gcLegalName.Caption = "Legal Name";
        gcLegalName.FieldName = "LegalName";
        gcLegalName.Name = "gcLegalName";
        gcLegalName.Visible = true;
        gcLegalName.VisibleIndex = 0;
        // 
        // gcDbaName
        // 
        gcDbaName.Caption = "Dba Name";
        gcDbaName.FieldName = "DbaName";
        gcDbaName.Name = "gcDbaName";
        gcDbaName.Visible = true;
        gcDbaName.VisibleIndex = 1;
        // 
        // gcExternalId
        // 
        gcExternalId.Caption = "External Id";
        gcExternalId.FieldName = "ExternalId";
        gcExternalId.Name = "gcExternalId";
        gcExternalId.Visible = true;
        gcExternalId.VisibleIndex = 2;
        // 
        // gcIsActive
        // 
        gcIsActive.Caption = "Is Active";
        gcIsActive.FieldName = "IsActive";
        gcIsActive.Name = "gcIsActive";
        gcIsActive.Visible = true;
        gcIsActive.VisibleIndex = 3;
        // 
        // labelControl1
        // 
        labelControl1.Appearance.Options.UseTextOptions = true;
        labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        tablePanel1.SetColumn(labelControl1, 0);
        tablePanel1.SetColumnSpan(labelControl1, 4);
        labelControl1.Location = new System.Drawing.Point(17, 16);
        labelControl1.Name = "labelControl1";
        tablePanel1.SetRow(labelControl1, 0);
        labelControl1.Size = new System.Drawing.Size(984, 40);
        labelControl1.TabIndex = 0;
        labelControl1.Text = "Select a merchant below then click the \"Scan Checks\" button to begin the scanning process. When you are done click \"Submit\" to send the batch of returned checks for processing.";
        // 
        // timerStartFeeding
        // 
        timerStartFeeding.Tick += timerStartFeeding_Tick;
        // 
        // merchantLookupSource
        // 
        merchantLookupSource.FixedFilterString = "[RecoveryService] = True";
        merchantLookupSource.KeyExpressions = new string[] { "Id" };
        merchantLookupSource.GetSource += merchantLookupSource_GetSource;
        // 
        // timerClearStatusText
        // 
        timerClearStatusText.Tick += timerClearStatusText_Tick;
        // 
        // bwSubmitBatch
        // 
        bwSubmitBatch.WorkerReportsProgress = true;
        bwSubmitBatch.WorkerSupportsCancellation = true;
        bwSubmitBatch.DoWork += bwSubmitBatch_DoWork;
        bwSubmitBatch.ProgressChanged += bwSubmitBatch_ProgressChanged;
        bwSubmitBatch.RunWorkerCompleted += bwSubmitBatch_RunWorkerCompleted;
        // 
        // panelImageDisplay
        // 
        panelImageDisplay.Controls.Add(labelClickToClose);
        panelImageDisplay.Controls.Add(pictureBoxImageDisplay);
        panelImageDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
        panelImageDisplay.Location = new System.Drawing.Point(0, 42);
        panelImageDisplay.Name = "panelImageDisplay";
        panelImageDisplay.Size = new System.Drawing.Size(1022, 454);
        panelImageDisplay.TabIndex = 10;
        panelImageDisplay.Visible = false;
        // 
        // labelClickToClose
        // 
        labelClickToClose.Dock = System.Windows.Forms.DockStyle.Top;
        labelClickToClose.Location = new System.Drawing.Point(2, 2);
        labelClickToClose.Name = "labelClickToClose";
        labelClickToClose.Size = new System.Drawing.Size(1018, 20);
        labelClickToClose.TabIndex = 1;
        labelClickToClose.Text = "Click image to close";
        labelClickToClose.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        labelClickToClose.Click += pictureBoxImageDisplay_Click;
        // 
        // pictureBoxImageDisplay
        // 
        pictureBoxImageDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
        pictureBoxImageDisplay.Location = new System.Drawing.Point(2, 2);
        pictureBoxImageDisplay.Name = "pictureBoxImageDisplay";
        pictureBoxImageDisplay.Size = new System.Drawing.Size(1018, 450);
        pictureBoxImageDisplay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        pictureBoxImageDisplay.TabIndex = 0;
        pictureBoxImageDisplay.TabStop = false;
        pictureBoxImageDisplay.Click += pictureBoxImageDisplay_Click;
        // 
        // MainForm
        // 
        Appearance.Options.UseFont = true;
        AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(1022, 538);
        Controls.Add(panelScanning);
        Controls.Add(panelImageDisplay);
        Controls.Add(panelLogin);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
        Name = "MainForm";
        Text = "PlatformNext Imaging Utility";
        Load += MainForm_Load;
        ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemProgressBar1).EndInit();
        ((System.ComponentModel.ISupportInitialize)panelLogin).EndInit();
        panelLogin.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)panelScanning).EndInit();
        panelScanning.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
        tablePanel1.ResumeLayout(false);
        tablePanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)gridChecks).EndInit();
        ((System.ComponentModel.ISupportInitialize)checksBindingSource).EndInit();
        ((System.ComponentModel.ISupportInitialize)svgImageCollection1).EndInit();
        ((System.ComponentModel.ISupportInitialize)gridViewChecks).EndInit();
        ((System.ComponentModel.ISupportInitialize)merchantLookUp.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)searchLookUpEdit1View).EndInit();
        ((System.ComponentModel.ISupportInitialize)panelImageDisplay).EndInit();
        panelImageDisplay.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)pictureBoxImageDisplay).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    private DevExpress.XtraBars.BarManager barManager1 = null!;
    private DevExpress.XtraBars.Bar barMainMenu = null!;
    private DevExpress.XtraBars.Bar barFooter = null!;
    private DevExpress.XtraBars.BarDockControl barDockControlTop = null!;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom = null!;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft = null!;
    private DevExpress.XtraBars.BarDockControl barDockControlRight = null!;
    private DevExpress.XtraBars.BarSubItem menuFile = null!;
    private DevExpress.XtraBars.BarButtonItem menuItemLoginLogout = null!;
    private DevExpress.XtraBars.BarButtonItem menuItemExit = null!;
    private DevExpress.XtraBars.BarSubItem menuHelp = null!;
    private DevExpress.XtraBars.BarButtonItem menuItemAbout = null!;
    private DevExpress.XtraBars.BarButtonItem menuItemViewLogFile = null!;
    private DevExpress.XtraBars.BarStaticItem barItemStatus = null!;
    private DevExpress.XtraBars.BarEditItem barItemProgress = null!;
    private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1 = null!;
    private DevExpress.XtraEditors.PanelControl panelScanning = null!;
    private DevExpress.XtraEditors.PanelControl panelLogin = null!;
    private DevExpress.XtraEditors.SimpleButton btnLogin = null!;
    private DevExpress.Utils.Layout.TablePanel tablePanel1 = null!;
    private DevExpress.XtraEditors.LabelControl labelControl1 = null!;
    private DevExpress.XtraEditors.SearchLookUpEdit merchantLookUp = null!;
    private DevExpress.XtraGrid.Views.Grid.GridView searchLookUpEdit1View = null!;
    private DevExpress.XtraEditors.SimpleButton btnSubmit = null!;
    private DevExpress.XtraEditors.SimpleButton btnScanChecks = null!;
    private DevExpress.XtraGrid.GridControl gridChecks = null!;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewChecks = null!;
    private System.Windows.Forms.BindingSource checksBindingSource = null!;
    private DevExpress.XtraGrid.Columns.GridColumn colId = null!;
    private DevExpress.XtraGrid.Columns.GridColumn colScanDate = null!;
    private DevExpress.XtraGrid.Columns.GridColumn colMICR = null!;
    private DevExpress.XtraGrid.Columns.GridColumn colLocation = null!;
    private DevExpress.XtraGrid.Columns.GridColumn colMerchantId = null!;
    private DevExpress.XtraGrid.Columns.GridColumn colFrontImage = null!;
    private DevExpress.XtraGrid.Columns.GridColumn colBackImage = null!;
    private System.Windows.Forms.Timer timerStartFeeding = null!;
    private DevExpress.XtraBars.BarStaticItem barItemRangerStatus = null!;
    private DevExpress.Data.ODataLinq.ODataInstantFeedbackSource merchantLookupSource = null!;
    private DevExpress.XtraGrid.Columns.GridColumn gcLegalName = null!;
    private DevExpress.XtraGrid.Columns.GridColumn gcDbaName = null!;
    private DevExpress.XtraGrid.Columns.GridColumn gcIsActive = null!;
    private DevExpress.Utils.SvgImageCollection svgImageCollection1 = null!;
    private System.Windows.Forms.Timer timerClearStatusText = null!;
    private System.ComponentModel.BackgroundWorker bwSubmitBatch = null!;
    private DevExpress.XtraBars.BarButtonItem menuItemUsageGuide = null!;
    private DevExpress.XtraBars.BarLinkContainerItem barLinkContainerItem1 = null!;
    private DevExpress.XtraEditors.PanelControl panelImageDisplay = null!;
    private System.Windows.Forms.PictureBox pictureBoxImageDisplay = null!;
    private System.Windows.Forms.Label labelClickToClose = null!;
    private DevExpress.XtraGrid.Columns.GridColumn gcExternalId = null!;
}
