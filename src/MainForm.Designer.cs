namespace Norbetor.Dart.Hpd.Calculator
{
    public partial class MainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dlgOpenProject = new System.Windows.Forms.OpenFileDialog();
            this.menuMain = new System.Windows.Forms.MainMenu(this.components);
            this.miFile = new System.Windows.Forms.MenuItem();
            this.miNew = new System.Windows.Forms.MenuItem();
            this.miOpen = new System.Windows.Forms.MenuItem();
            this.miClose = new System.Windows.Forms.MenuItem();
            this.miSep1 = new System.Windows.Forms.MenuItem();
            this.miSave = new System.Windows.Forms.MenuItem();
            this.miSaveAs = new System.Windows.Forms.MenuItem();
            this.miSep2 = new System.Windows.Forms.MenuItem();
            this.miExit = new System.Windows.Forms.MenuItem();
            this.miEdit = new System.Windows.Forms.MenuItem();
            this.miUndo = new System.Windows.Forms.MenuItem();
            this.miRedo = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.miCut = new System.Windows.Forms.MenuItem();
            this.miCopy = new System.Windows.Forms.MenuItem();
            this.miPaste = new System.Windows.Forms.MenuItem();
            this.miData = new System.Windows.Forms.MenuItem();
            this.miReport = new System.Windows.Forms.MenuItem();
            this.miReportAs = new System.Windows.Forms.MenuItem();
            this.miDataSep1 = new System.Windows.Forms.MenuItem();
            this.miImportREAT = new System.Windows.Forms.MenuItem();
            this.miImportMire = new System.Windows.Forms.MenuItem();
            this.miImportImpulse = new System.Windows.Forms.MenuItem();
            this.miHelp = new System.Windows.Forms.MenuItem();
            this.miContents = new System.Windows.Forms.MenuItem();
            this.miSearch = new System.Windows.Forms.MenuItem();
            this.miIndex = new System.Windows.Forms.MenuItem();
            this.MenuItem5 = new System.Windows.Forms.MenuItem();
            this.miAbout = new System.Windows.Forms.MenuItem();
            this.ilMain = new System.Windows.Forms.ImageList(this.components);
            this.dlgSaveProject = new System.Windows.Forms.SaveFileDialog();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.TabControl1 = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.grpTesting = new System.Windows.Forms.GroupBox();
            this.cbTests = new System.Windows.Forms.CheckedListBox();
            this.grpImage = new System.Windows.Forms.GroupBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.grpAttenuationFeatures = new System.Windows.Forms.GroupBox();
            this.cbFlatFrequencyResponse = new System.Windows.Forms.CheckBox();
            this.cbHearingEnhancement = new System.Windows.Forms.CheckBox();
            this.cbElectronic = new System.Windows.Forms.CheckBox();
            this.cbActiveNoiseReduction = new System.Windows.Forms.CheckBox();
            this.cbPassiveNonlinear = new System.Windows.Forms.CheckBox();
            this.cbPassiveLinear = new System.Windows.Forms.CheckBox();
            this.grpDeviceId = new System.Windows.Forms.GroupBox();
            this.cbCountryOfManufacture = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtModel = new System.Windows.Forms.TextBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.grpDeviceForm = new System.Windows.Forms.GroupBox();
            this.rbCustomManufactured = new System.Windows.Forms.RadioButton();
            this.rbHelmet = new System.Windows.Forms.RadioButton();
            this.rbBanded = new System.Windows.Forms.RadioButton();
            this.rbEarplug = new System.Windows.Forms.RadioButton();
            this.rbEarmuff = new System.Windows.Forms.RadioButton();
            this.grpManufacturer = new System.Windows.Forms.GroupBox();
            this.txtWebsite = new System.Windows.Forms.TextBox();
            this.lblWebsite = new System.Windows.Forms.Label();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.cbState = new System.Windows.Forms.ComboBox();
            this.cbCountry = new System.Windows.Forms.ComboBox();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.txtState = new System.Windows.Forms.TextBox();
            this.lblState = new System.Windows.Forms.Label();
            this.txtZip = new System.Windows.Forms.TextBox();
            this.lblZip = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtManufacturer = new System.Windows.Forms.TextBox();
            this.lblManufacturer = new System.Windows.Forms.Label();
            this.tabFeatures = new System.Windows.Forms.TabPage();
            this.treeFeatures = new System.Windows.Forms.TreeView();
            this.tabREAT = new System.Windows.Forms.TabPage();
            this.pnlREAT = new System.Windows.Forms.Panel();
            this.txtTestLab = new System.Windows.Forms.TextBox();
            this.lblTestLab = new System.Windows.Forms.Label();
            this.dtTestDate = new System.Windows.Forms.DateTimePicker();
            this.lblTestDate = new System.Windows.Forms.Label();
            this.txtTest = new System.Windows.Forms.TextBox();
            this.lblTest = new System.Windows.Forms.Label();
            this.lblTestSubjects = new System.Windows.Forms.Label();
            this.nTestSubjects = new System.Windows.Forms.NumericUpDown();
            this.lblReatTrialsPerSubject = new System.Windows.Forms.Label();
            this.nReatTrialsPerSubject = new System.Windows.Forms.NumericUpDown();
            this.gridREAT = new System.Windows.Forms.DataGridView();
            this.Subject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Trial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Frequency125HZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Frequency250HZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Frequency500HZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Frequency1000HZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Frequency2000HZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Frequency4000HZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Frequency8000HZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabMIRE = new System.Windows.Forms.TabPage();
            this.pnlMire = new System.Windows.Forms.Panel();
            this.gridMire = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeviceOn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblMireTrialsPerSubject = new System.Windows.Forms.Label();
            this.nMireTrialsPerSubject = new System.Windows.Forms.NumericUpDown();
            this.tabImpulse = new System.Windows.Forms.TabPage();
            this.mTestLevelFilter = new System.Windows.Forms.ComboBox();
            this.mCalibrationSetFilter = new System.Windows.Forms.ComboBox();
            this.lblNumberOfCalibrationShots = new System.Windows.Forms.Label();
            this.nCalibrationShots = new System.Windows.Forms.NumericUpDown();
            this.lblNumberOfCalibrations = new System.Windows.Forms.Label();
            this.nCalibrationSets = new System.Windows.Forms.NumericUpDown();
            this.picAtfLeftChannel = new System.Windows.Forms.PictureBox();
            this.lblAtfLeftChannel = new System.Windows.Forms.Label();
            this.picAtfRightChannel = new System.Windows.Forms.PictureBox();
            this.lblAtfRightChannel = new System.Windows.Forms.Label();
            this.picFreeFieldChannel = new System.Windows.Forms.PictureBox();
            this.lblFreeFieldChannel = new System.Windows.Forms.Label();
            this.lblTestFiles = new System.Windows.Forms.Label();
            this.gridTestFiles = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblCalibrationFiles = new System.Windows.Forms.Label();
            this.gridCalibrationFiles = new System.Windows.Forms.DataGridView();
            this.mCalibrationSet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Level = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtImpulseTestLab = new System.Windows.Forms.TextBox();
            this.lblImpulseTestLab = new System.Windows.Forms.Label();
            this.dtImpulseTestDate = new System.Windows.Forms.DateTimePicker();
            this.lblImpulseTestDate = new System.Windows.Forms.Label();
            this.txtImpulseTest = new System.Windows.Forms.TextBox();
            this.lblImpulseTest = new System.Windows.Forms.Label();
            this.lblNumberOfSamples = new System.Windows.Forms.Label();
            this.nSamples = new System.Windows.Forms.NumericUpDown();
            this.lblNumberOfShots = new System.Windows.Forms.Label();
            this.nShots = new System.Windows.Forms.NumericUpDown();
            this.lblNumberOfInsertions = new System.Windows.Forms.Label();
            this.nInsertions = new System.Windows.Forms.NumericUpDown();
            this.barMain = new System.Windows.Forms.ToolBar();
            this.btnOpen = new System.Windows.Forms.ToolBarButton();
            this.btnNew = new System.Windows.Forms.ToolBarButton();
            this.btnSave = new System.Windows.Forms.ToolBarButton();
            this.btnReport = new System.Windows.Forms.ToolBarButton();
            this.btnImport = new System.Windows.Forms.ToolBarButton();
            this.btnHelp = new System.Windows.Forms.ToolBarButton();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.dlgSaveReport = new System.Windows.Forms.SaveFileDialog();
            this.dlgOpenImage = new System.Windows.Forms.OpenFileDialog();
            this.dataGridTextBoxColumn39 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn38 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn37 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn36 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn35 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn34 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn33 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn32 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn31 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn29 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn28 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn27 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn26 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn25 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn24 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn23 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn22 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn21 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dlgImportData = new System.Windows.Forms.OpenFileDialog();
            this.dlgImportFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripMainStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripMainProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.Panel1.SuspendLayout();
            this.TabControl1.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.grpTesting.SuspendLayout();
            this.grpImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.grpAttenuationFeatures.SuspendLayout();
            this.grpDeviceId.SuspendLayout();
            this.grpDeviceForm.SuspendLayout();
            this.grpManufacturer.SuspendLayout();
            this.tabFeatures.SuspendLayout();
            this.tabREAT.SuspendLayout();
            this.pnlREAT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nTestSubjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nReatTrialsPerSubject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridREAT)).BeginInit();
            this.tabMIRE.SuspendLayout();
            this.pnlMire.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMire)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nMireTrialsPerSubject)).BeginInit();
            this.tabImpulse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nCalibrationShots)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nCalibrationSets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAtfLeftChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAtfRightChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFreeFieldChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTestFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCalibrationFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nSamples)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nShots)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nInsertions)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // dlgOpenProject
            // 
            this.dlgOpenProject.DefaultExt = "hpdcalc";
            this.dlgOpenProject.Filter = "HPDCalc projects (*.hpdcalc)|*.hpdcalc|NRRCalc projects (*.nrrc)|*.nrrc";
            this.dlgOpenProject.Title = "Open an existing HPDCalc project";
            // 
            // menuMain
            // 
            this.menuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miFile,
            this.miEdit,
            this.miData,
            this.miHelp});
            // 
            // miFile
            // 
            this.miFile.Index = 0;
            this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miNew,
            this.miOpen,
            this.miClose,
            this.miSep1,
            this.miSave,
            this.miSaveAs,
            this.miSep2,
            this.miExit});
            this.miFile.Text = "&File";
            // 
            // miNew
            // 
            this.miNew.Index = 0;
            this.miNew.Text = "&New Project";
            this.miNew.Click += new System.EventHandler(this.miNew_Click);
            // 
            // miOpen
            // 
            this.miOpen.Index = 1;
            this.miOpen.Text = "&Open Project";
            this.miOpen.Click += new System.EventHandler(this.miOpen_Click);
            // 
            // miClose
            // 
            this.miClose.Index = 2;
            this.miClose.Text = "&Close Project";
            this.miClose.Click += new System.EventHandler(this.miClose_Click);
            // 
            // miSep1
            // 
            this.miSep1.Index = 3;
            this.miSep1.Text = "-";
            // 
            // miSave
            // 
            this.miSave.Index = 4;
            this.miSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.miSave.Text = "&Save Project";
            this.miSave.Click += new System.EventHandler(this.miSave_Click);
            // 
            // miSaveAs
            // 
            this.miSaveAs.Index = 5;
            this.miSaveAs.Text = "Save Project &As...";
            this.miSaveAs.Click += new System.EventHandler(this.miSaveAs_Click);
            // 
            // miSep2
            // 
            this.miSep2.Index = 6;
            this.miSep2.Text = "-";
            // 
            // miExit
            // 
            this.miExit.Index = 7;
            this.miExit.Text = "E&xit";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // miEdit
            // 
            this.miEdit.Index = 1;
            this.miEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miUndo,
            this.miRedo,
            this.menuItem3,
            this.miCut,
            this.miCopy,
            this.miPaste});
            this.miEdit.Text = "&Edit";
            // 
            // miUndo
            // 
            this.miUndo.Index = 0;
            this.miUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            this.miUndo.Text = "&Undo";
            this.miUndo.Click += new System.EventHandler(this.miUndo_Click);
            // 
            // miRedo
            // 
            this.miRedo.Index = 1;
            this.miRedo.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            this.miRedo.Text = "&Redo";
            this.miRedo.Click += new System.EventHandler(this.miRedo_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.Text = "-";
            // 
            // miCut
            // 
            this.miCut.Index = 3;
            this.miCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.miCut.Text = "Cu&t";
            this.miCut.Click += new System.EventHandler(this.miCut_Click);
            // 
            // miCopy
            // 
            this.miCopy.Index = 4;
            this.miCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.miCopy.Text = "&Copy";
            this.miCopy.Click += new System.EventHandler(this.miCopy_Click);
            // 
            // miPaste
            // 
            this.miPaste.Index = 5;
            this.miPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.miPaste.Text = "&Paste";
            this.miPaste.Click += new System.EventHandler(this.miPaste_Click);
            // 
            // miData
            // 
            this.miData.Index = 2;
            this.miData.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miReport,
            this.miReportAs,
            this.miDataSep1,
            this.miImportREAT,
            this.miImportMire,
            this.miImportImpulse});
            this.miData.Text = "&Data";
            // 
            // miReport
            // 
            this.miReport.Index = 0;
            this.miReport.Text = "&Create Report";
            this.miReport.Click += new System.EventHandler(this.miReport_Click);
            // 
            // miReportAs
            // 
            this.miReportAs.Index = 1;
            this.miReportAs.Text = "Create Report As...";
            this.miReportAs.Click += new System.EventHandler(this.miReportAs_Click);
            // 
            // miDataSep1
            // 
            this.miDataSep1.Index = 2;
            this.miDataSep1.Text = "-";
            // 
            // miImportREAT
            // 
            this.miImportREAT.Index = 3;
            this.miImportREAT.Text = "Import &REAT Data...";
            this.miImportREAT.Click += new System.EventHandler(this.miImportREAT_Click);
            // 
            // miImportMire
            // 
            this.miImportMire.Index = 4;
            this.miImportMire.Text = "Import MIRE Data...";
            this.miImportMire.Click += new System.EventHandler(this.miImportMire_Click);
            // 
            // miImportImpulse
            // 
            this.miImportImpulse.Index = 5;
            this.miImportImpulse.Text = "Import Impulse Data...";
            this.miImportImpulse.Click += new System.EventHandler(this.miImportImpulse_Click);
            // 
            // miHelp
            // 
            this.miHelp.Index = 3;
            this.miHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miContents,
            this.miSearch,
            this.miIndex,
            this.MenuItem5,
            this.miAbout});
            this.miHelp.Text = "&Help";
            // 
            // miContents
            // 
            this.miContents.Index = 0;
            this.miContents.Text = "&Contents...";
            this.miContents.Click += new System.EventHandler(this.miContents_Click);
            // 
            // miSearch
            // 
            this.miSearch.Index = 1;
            this.miSearch.Text = "&Search...";
            this.miSearch.Click += new System.EventHandler(this.miSearch_Click);
            // 
            // miIndex
            // 
            this.miIndex.Index = 2;
            this.miIndex.Text = "&Index...";
            this.miIndex.Click += new System.EventHandler(this.miIndex_Click);
            // 
            // MenuItem5
            // 
            this.MenuItem5.Index = 3;
            this.MenuItem5.Text = "-";
            // 
            // miAbout
            // 
            this.miAbout.Index = 4;
            this.miAbout.Text = "&About HPDCalc...";
            this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
            // 
            // ilMain
            // 
            this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
            this.ilMain.TransparentColor = System.Drawing.Color.Transparent;
            this.ilMain.Images.SetKeyName(0, "");
            this.ilMain.Images.SetKeyName(1, "");
            this.ilMain.Images.SetKeyName(2, "");
            this.ilMain.Images.SetKeyName(3, "");
            this.ilMain.Images.SetKeyName(4, "");
            this.ilMain.Images.SetKeyName(5, "");
            this.ilMain.Images.SetKeyName(6, "CheckboxFalse");
            this.ilMain.Images.SetKeyName(7, "CheckboxTrue");
            this.ilMain.Images.SetKeyName(8, "RadioFalse");
            this.ilMain.Images.SetKeyName(9, "RadioTrue");
            // 
            // dlgSaveProject
            // 
            this.dlgSaveProject.DefaultExt = "hpdcalc";
            this.dlgSaveProject.Filter = "HPDCalc projects (*.hpdcalc)|*.hpdcalc";
            this.dlgSaveProject.Title = "Save HPDCalc Project As";
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.TabControl1);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Padding = new System.Windows.Forms.Padding(0, 60, 0, 0);
            this.Panel1.Size = new System.Drawing.Size(867, 602);
            this.Panel1.TabIndex = 3;
            // 
            // TabControl1
            // 
            this.TabControl1.Controls.Add(this.tabGeneral);
            this.TabControl1.Controls.Add(this.tabFeatures);
            this.TabControl1.Controls.Add(this.tabREAT);
            this.TabControl1.Controls.Add(this.tabMIRE);
            this.TabControl1.Controls.Add(this.tabImpulse);
            this.TabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl1.Location = new System.Drawing.Point(0, 60);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            this.TabControl1.Size = new System.Drawing.Size(867, 542);
            this.TabControl1.TabIndex = 1;
            this.TabControl1.SelectedIndexChanged += new System.EventHandler(this.TabControl1_SelectedIndexChanged);
            this.TabControl1.TabIndexChanged += new System.EventHandler(this.TabControl1_TabIndexChanged);
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.grpTesting);
            this.tabGeneral.Controls.Add(this.grpImage);
            this.tabGeneral.Controls.Add(this.grpAttenuationFeatures);
            this.tabGeneral.Controls.Add(this.grpDeviceId);
            this.tabGeneral.Controls.Add(this.grpDeviceForm);
            this.tabGeneral.Controls.Add(this.grpManufacturer);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size(859, 516);
            this.tabGeneral.TabIndex = 6;
            this.tabGeneral.Text = "General";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // grpTesting
            // 
            this.grpTesting.Controls.Add(this.cbTests);
            this.grpTesting.Location = new System.Drawing.Point(385, 289);
            this.grpTesting.Name = "grpTesting";
            this.grpTesting.Size = new System.Drawing.Size(352, 197);
            this.grpTesting.TabIndex = 6;
            this.grpTesting.TabStop = false;
            this.grpTesting.Text = "Protector Testing Performed";
            this.toolTips.SetToolTip(this.grpTesting, "Check the tests that were performed on the device.");
            // 
            // cbTests
            // 
            this.cbTests.FormattingEnabled = true;
            this.cbTests.Location = new System.Drawing.Point(17, 23);
            this.cbTests.Name = "cbTests";
            this.cbTests.Size = new System.Drawing.Size(311, 154);
            this.cbTests.TabIndex = 0;
            this.cbTests.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.cbTests_ItemCheck);
            // 
            // grpImage
            // 
            this.grpImage.Controls.Add(this.btnSelect);
            this.grpImage.Controls.Add(this.btnClear);
            this.grpImage.Controls.Add(this.picImage);
            this.grpImage.Location = new System.Drawing.Point(385, 16);
            this.grpImage.Name = "grpImage";
            this.grpImage.Size = new System.Drawing.Size(352, 267);
            this.grpImage.TabIndex = 5;
            this.grpImage.TabStop = false;
            this.grpImage.Text = "Image";
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(217, 236);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(112, 23);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Text = "Select Image File...";
            this.toolTips.SetToolTip(this.btnSelect, "Click to select a new image.");
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(137, 236);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 1;
            this.btnClear.Text = "Clear Image";
            this.toolTips.SetToolTip(this.btnClear, "Click to remove the current image.");
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // picImage
            // 
            this.picImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picImage.Location = new System.Drawing.Point(8, 16);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(320, 214);
            this.picImage.TabIndex = 0;
            this.picImage.TabStop = false;
            // 
            // grpAttenuationFeatures
            // 
            this.grpAttenuationFeatures.Controls.Add(this.cbFlatFrequencyResponse);
            this.grpAttenuationFeatures.Controls.Add(this.cbHearingEnhancement);
            this.grpAttenuationFeatures.Controls.Add(this.cbElectronic);
            this.grpAttenuationFeatures.Controls.Add(this.cbActiveNoiseReduction);
            this.grpAttenuationFeatures.Controls.Add(this.cbPassiveNonlinear);
            this.grpAttenuationFeatures.Controls.Add(this.cbPassiveLinear);
            this.grpAttenuationFeatures.Location = new System.Drawing.Point(172, 140);
            this.grpAttenuationFeatures.Name = "grpAttenuationFeatures";
            this.grpAttenuationFeatures.Size = new System.Drawing.Size(196, 143);
            this.grpAttenuationFeatures.TabIndex = 3;
            this.grpAttenuationFeatures.TabStop = false;
            this.grpAttenuationFeatures.Text = "Attenuation Features";
            this.toolTips.SetToolTip(this.grpAttenuationFeatures, "Enter the attenuation features of the device.");
            // 
            // cbFlatFrequencyResponse
            // 
            this.cbFlatFrequencyResponse.Location = new System.Drawing.Point(16, 65);
            this.cbFlatFrequencyResponse.Name = "cbFlatFrequencyResponse";
            this.cbFlatFrequencyResponse.Size = new System.Drawing.Size(172, 24);
            this.cbFlatFrequencyResponse.TabIndex = 6;
            this.cbFlatFrequencyResponse.Text = "Flat Frequency Response";
            this.toolTips.SetToolTip(this.cbFlatFrequencyResponse, "The amount of attenuation the protector provides is approximately the same at all" +
                    " frequencies normally tested.");
            // 
            // cbHearingEnhancement
            // 
            this.cbHearingEnhancement.Location = new System.Drawing.Point(16, 89);
            this.cbHearingEnhancement.Name = "cbHearingEnhancement";
            this.cbHearingEnhancement.Size = new System.Drawing.Size(144, 24);
            this.cbHearingEnhancement.TabIndex = 5;
            this.cbHearingEnhancement.Text = "Hearing Enhancement";
            this.toolTips.SetToolTip(this.cbHearingEnhancement, resources.GetString("cbHearingEnhancement.ToolTip"));
            this.cbHearingEnhancement.CheckedChanged += new System.EventHandler(this.cbHearingEnhancement_CheckedChanged);
            // 
            // cbElectronic
            // 
            this.cbElectronic.Location = new System.Drawing.Point(16, 40);
            this.cbElectronic.Name = "cbElectronic";
            this.cbElectronic.Size = new System.Drawing.Size(95, 24);
            this.cbElectronic.TabIndex = 4;
            this.cbElectronic.Text = "Electronic";
            this.toolTips.SetToolTip(this.cbElectronic, "Protector that contains electronic components to increase or decrease the transmi" +
                    "ssion of sound and requires a battery.");
            this.cbElectronic.CheckedChanged += new System.EventHandler(this.cbElectronic_CheckedChanged);
            // 
            // cbActiveNoiseReduction
            // 
            this.cbActiveNoiseReduction.Location = new System.Drawing.Point(16, 113);
            this.cbActiveNoiseReduction.Name = "cbActiveNoiseReduction";
            this.cbActiveNoiseReduction.Size = new System.Drawing.Size(109, 24);
            this.cbActiveNoiseReduction.TabIndex = 3;
            this.cbActiveNoiseReduction.Text = "Noise Cancelling";
            this.toolTips.SetToolTip(this.cbActiveNoiseReduction, "Protector that electrically generates an acoustic signal to decrease the noise l" +
                    "evel that is heard.  Also known as \"Active Noise Control\" or \"Active Noise Red" +
                    "uction\".");
            this.cbActiveNoiseReduction.CheckedChanged += new System.EventHandler(this.cbActiveNoiseReduction_CheckedChanged);
            // 
            // cbPassiveNonlinear
            // 
            this.cbPassiveNonlinear.Location = new System.Drawing.Point(109, 16);
            this.cbPassiveNonlinear.Name = "cbPassiveNonlinear";
            this.cbPassiveNonlinear.Size = new System.Drawing.Size(87, 24);
            this.cbPassiveNonlinear.TabIndex = 2;
            this.cbPassiveNonlinear.Text = "Nonlinear";
            this.toolTips.SetToolTip(this.cbPassiveNonlinear, "The amount of attenuation the protector provides depends on the external sound l" +
                    "evel.  Typically, these devices provide higher amounts of attenuation as the soun" +
                    "d level increases.");
            this.cbPassiveNonlinear.CheckedChanged += new System.EventHandler(this.cbPassiveNonlinear_CheckedChanged);
            // 
            // cbPassiveLinear
            // 
            this.cbPassiveLinear.Location = new System.Drawing.Point(16, 16);
            this.cbPassiveLinear.Name = "cbPassiveLinear";
            this.cbPassiveLinear.Size = new System.Drawing.Size(87, 24);
            this.cbPassiveLinear.TabIndex = 1;
            this.cbPassiveLinear.Text = "Linear";
            this.toolTips.SetToolTip(this.cbPassiveLinear, "The amount of attenuation the protector provides is the same in low and high sou" +
                    "nd levels.");
            this.cbPassiveLinear.CheckedChanged += new System.EventHandler(this.cbPassiveLinear_CheckedChanged);
            // 
            // grpDeviceId
            // 
            this.grpDeviceId.Controls.Add(this.cbCountryOfManufacture);
            this.grpDeviceId.Controls.Add(this.label1);
            this.grpDeviceId.Controls.Add(this.txtName);
            this.grpDeviceId.Controls.Add(this.lblName);
            this.grpDeviceId.Controls.Add(this.txtModel);
            this.grpDeviceId.Controls.Add(this.lblModel);
            this.grpDeviceId.Location = new System.Drawing.Point(16, 16);
            this.grpDeviceId.Name = "grpDeviceId";
            this.grpDeviceId.Size = new System.Drawing.Size(352, 118);
            this.grpDeviceId.TabIndex = 1;
            this.grpDeviceId.TabStop = false;
            this.grpDeviceId.Text = "Protector Identification";
            this.toolTips.SetToolTip(this.grpDeviceId, "Enter the name and model number of the device.");
            // 
            // cbCountryOfManufacture
            // 
            this.cbCountryOfManufacture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCountryOfManufacture.Location = new System.Drawing.Point(141, 76);
            this.cbCountryOfManufacture.Name = "cbCountryOfManufacture";
            this.cbCountryOfManufacture.Size = new System.Drawing.Size(205, 21);
            this.cbCountryOfManufacture.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 21);
            this.label1.TabIndex = 18;
            this.label1.Text = "Country of Manufacture:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(141, 24);
            this.txtName.MaxLength = 20;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(205, 20);
            this.txtName.TabIndex = 1;
            this.toolTips.SetToolTip(this.txtName, "Name of the device.");
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(16, 27);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(56, 16);
            this.lblName.TabIndex = 12;
            this.lblName.Text = "Name:";
            this.lblName.Click += new System.EventHandler(this.lblName_Click);
            // 
            // txtModel
            // 
            this.txtModel.Location = new System.Drawing.Point(141, 50);
            this.txtModel.MaxLength = 20;
            this.txtModel.Name = "txtModel";
            this.txtModel.Size = new System.Drawing.Size(205, 20);
            this.txtModel.TabIndex = 2;
            this.toolTips.SetToolTip(this.txtModel, "Model number of the device.");
            // 
            // lblModel
            // 
            this.lblModel.Location = new System.Drawing.Point(16, 53);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(56, 16);
            this.lblModel.TabIndex = 14;
            this.lblModel.Text = "Model:";
            this.lblModel.Click += new System.EventHandler(this.lblModel_Click);
            // 
            // grpDeviceForm
            // 
            this.grpDeviceForm.Controls.Add(this.rbCustomManufactured);
            this.grpDeviceForm.Controls.Add(this.rbHelmet);
            this.grpDeviceForm.Controls.Add(this.rbBanded);
            this.grpDeviceForm.Controls.Add(this.rbEarplug);
            this.grpDeviceForm.Controls.Add(this.rbEarmuff);
            this.grpDeviceForm.Location = new System.Drawing.Point(16, 140);
            this.grpDeviceForm.Name = "grpDeviceForm";
            this.grpDeviceForm.Size = new System.Drawing.Size(150, 143);
            this.grpDeviceForm.TabIndex = 2;
            this.grpDeviceForm.TabStop = false;
            this.grpDeviceForm.Text = "Protector Type";
            this.toolTips.SetToolTip(this.grpDeviceForm, "Select the type of device.");
            // 
            // rbCustomManufactured
            // 
            this.rbCustomManufactured.Location = new System.Drawing.Point(16, 112);
            this.rbCustomManufactured.Name = "rbCustomManufactured";
            this.rbCustomManufactured.Size = new System.Drawing.Size(134, 24);
            this.rbCustomManufactured.TabIndex = 5;
            this.rbCustomManufactured.Text = "Custom Manufactured";
            this.toolTips.SetToolTip(this.rbCustomManufactured, "Integrated hearing protection on a helmet and not a cap-attached or hard-hat earm" +
                    "uff.");
            this.rbCustomManufactured.CheckedChanged += new System.EventHandler(this.rbCustomManufactured_CheckedChanged);
            // 
            // rbHelmet
            // 
            this.rbHelmet.Location = new System.Drawing.Point(16, 88);
            this.rbHelmet.Name = "rbHelmet";
            this.rbHelmet.Size = new System.Drawing.Size(104, 24);
            this.rbHelmet.TabIndex = 4;
            this.rbHelmet.Text = "Helmet";
            this.toolTips.SetToolTip(this.rbHelmet, "Integrated hearing protection on a helmet and not a cap-attached or hard-hat earm" +
                    "uff.");
            this.rbHelmet.CheckedChanged += new System.EventHandler(this.rbHelmet_CheckedChanged);
            // 
            // rbBanded
            // 
            this.rbBanded.Location = new System.Drawing.Point(16, 64);
            this.rbBanded.Name = "rbBanded";
            this.rbBanded.Size = new System.Drawing.Size(104, 24);
            this.rbBanded.TabIndex = 3;
            this.rbBanded.Text = "Banded";
            this.toolTips.SetToolTip(this.rbBanded, "Hearing protection device that consists of a headband that hold two caps in plac" +
                    "e over the ear canal.");
            this.rbBanded.CheckedChanged += new System.EventHandler(this.rbBanded_CheckedChanged);
            // 
            // rbEarplug
            // 
            this.rbEarplug.Location = new System.Drawing.Point(16, 40);
            this.rbEarplug.Name = "rbEarplug";
            this.rbEarplug.Size = new System.Drawing.Size(104, 24);
            this.rbEarplug.TabIndex = 2;
            this.rbEarplug.Text = "Earplug";
            this.toolTips.SetToolTip(this.rbEarplug, "Hearing protection device that inserts into the ear canal to block sound.");
            this.rbEarplug.CheckedChanged += new System.EventHandler(this.rbEarplug_CheckedChanged);
            // 
            // rbEarmuff
            // 
            this.rbEarmuff.Location = new System.Drawing.Point(16, 16);
            this.rbEarmuff.Name = "rbEarmuff";
            this.rbEarmuff.Size = new System.Drawing.Size(104, 24);
            this.rbEarmuff.TabIndex = 1;
            this.rbEarmuff.Text = "Earmuff";
            this.toolTips.SetToolTip(this.rbEarmuff, "Hearing protection device that completely covers the ears.");
            this.rbEarmuff.CheckedChanged += new System.EventHandler(this.rbEarmuff_CheckedChanged);
            // 
            // grpManufacturer
            // 
            this.grpManufacturer.Controls.Add(this.txtWebsite);
            this.grpManufacturer.Controls.Add(this.lblWebsite);
            this.grpManufacturer.Controls.Add(this.txtPhone);
            this.grpManufacturer.Controls.Add(this.lblPhone);
            this.grpManufacturer.Controls.Add(this.cbState);
            this.grpManufacturer.Controls.Add(this.cbCountry);
            this.grpManufacturer.Controls.Add(this.txtAddress2);
            this.grpManufacturer.Controls.Add(this.lblCountry);
            this.grpManufacturer.Controls.Add(this.txtState);
            this.grpManufacturer.Controls.Add(this.lblState);
            this.grpManufacturer.Controls.Add(this.txtZip);
            this.grpManufacturer.Controls.Add(this.lblZip);
            this.grpManufacturer.Controls.Add(this.txtCity);
            this.grpManufacturer.Controls.Add(this.lblCity);
            this.grpManufacturer.Controls.Add(this.txtAddress1);
            this.grpManufacturer.Controls.Add(this.lblAddress);
            this.grpManufacturer.Controls.Add(this.txtManufacturer);
            this.grpManufacturer.Controls.Add(this.lblManufacturer);
            this.grpManufacturer.Location = new System.Drawing.Point(16, 289);
            this.grpManufacturer.Name = "grpManufacturer";
            this.grpManufacturer.Size = new System.Drawing.Size(352, 197);
            this.grpManufacturer.TabIndex = 4;
            this.grpManufacturer.TabStop = false;
            this.grpManufacturer.Text = "Manufacturer";
            this.toolTips.SetToolTip(this.grpManufacturer, "Enter the name and address of the manufacturer.");
            this.grpManufacturer.Enter += new System.EventHandler(this.grpManufacturer_Enter);
            // 
            // txtWebsite
            // 
            this.txtWebsite.Location = new System.Drawing.Point(72, 168);
            this.txtWebsite.MaxLength = 50;
            this.txtWebsite.Name = "txtWebsite";
            this.txtWebsite.Size = new System.Drawing.Size(272, 20);
            this.txtWebsite.TabIndex = 20;
            this.toolTips.SetToolTip(this.txtWebsite, "Website of the manufacturer");
            // 
            // lblWebsite
            // 
            this.lblWebsite.Location = new System.Drawing.Point(16, 171);
            this.lblWebsite.Name = "lblWebsite";
            this.lblWebsite.Size = new System.Drawing.Size(56, 16);
            this.lblWebsite.TabIndex = 21;
            this.lblWebsite.Text = "Website:";
            this.toolTips.SetToolTip(this.lblWebsite, "The street address of the manufacturer. ");
            this.lblWebsite.Click += new System.EventHandler(this.lblWebsite_Click);
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(224, 144);
            this.txtPhone.MaxLength = 20;
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(120, 20);
            this.txtPhone.TabIndex = 8;
            this.toolTips.SetToolTip(this.txtPhone, "City of the manufacturer.");
            // 
            // lblPhone
            // 
            this.lblPhone.Location = new System.Drawing.Point(176, 144);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(40, 16);
            this.lblPhone.TabIndex = 19;
            this.lblPhone.Text = "Phone:";
            // 
            // cbState
            // 
            this.cbState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbState.Location = new System.Drawing.Point(224, 120);
            this.cbState.Name = "cbState";
            this.cbState.Size = new System.Drawing.Size(120, 21);
            this.cbState.TabIndex = 6;
            // 
            // cbCountry
            // 
            this.cbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCountry.Location = new System.Drawing.Point(72, 96);
            this.cbCountry.Name = "cbCountry";
            this.cbCountry.Size = new System.Drawing.Size(272, 21);
            this.cbCountry.TabIndex = 4;
            this.cbCountry.SelectedIndexChanged += new System.EventHandler(this.cbCountry_SelectedIndexChanged);
            // 
            // txtAddress2
            // 
            this.txtAddress2.Location = new System.Drawing.Point(72, 72);
            this.txtAddress2.MaxLength = 50;
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(272, 20);
            this.txtAddress2.TabIndex = 3;
            this.toolTips.SetToolTip(this.txtAddress2, "Address of the manufacturer");
            // 
            // lblCountry
            // 
            this.lblCountry.Location = new System.Drawing.Point(16, 96);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(56, 16);
            this.lblCountry.TabIndex = 16;
            this.lblCountry.Text = "Country:";
            this.lblCountry.Click += new System.EventHandler(this.lblCountry_Click);
            // 
            // txtState
            // 
            this.txtState.Location = new System.Drawing.Point(224, 120);
            this.txtState.MaxLength = 20;
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(112, 20);
            this.txtState.TabIndex = 6;
            this.toolTips.SetToolTip(this.txtState, "State or province.");
            // 
            // lblState
            // 
            this.lblState.Location = new System.Drawing.Point(176, 120);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(32, 16);
            this.lblState.TabIndex = 14;
            this.lblState.Text = "State:";
            this.lblState.Click += new System.EventHandler(this.lblState_Click);
            // 
            // txtZip
            // 
            this.txtZip.Location = new System.Drawing.Point(72, 144);
            this.txtZip.MaxLength = 10;
            this.txtZip.Name = "txtZip";
            this.txtZip.Size = new System.Drawing.Size(96, 20);
            this.txtZip.TabIndex = 7;
            this.toolTips.SetToolTip(this.txtZip, "Zip or postal code.");
            // 
            // lblZip
            // 
            this.lblZip.Location = new System.Drawing.Point(16, 144);
            this.lblZip.Name = "lblZip";
            this.lblZip.Size = new System.Drawing.Size(32, 16);
            this.lblZip.TabIndex = 12;
            this.lblZip.Text = "Zip:";
            this.lblZip.Click += new System.EventHandler(this.lblZip_Click);
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(72, 120);
            this.txtCity.MaxLength = 20;
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(96, 20);
            this.txtCity.TabIndex = 5;
            this.toolTips.SetToolTip(this.txtCity, "City of the manufacturer.");
            // 
            // lblCity
            // 
            this.lblCity.Location = new System.Drawing.Point(16, 120);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(56, 16);
            this.lblCity.TabIndex = 10;
            this.lblCity.Text = "City:";
            this.lblCity.Click += new System.EventHandler(this.lblCity_Click);
            // 
            // txtAddress1
            // 
            this.txtAddress1.Location = new System.Drawing.Point(72, 48);
            this.txtAddress1.MaxLength = 50;
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(272, 20);
            this.txtAddress1.TabIndex = 2;
            this.toolTips.SetToolTip(this.txtAddress1, "Address of the manufacturer");
            // 
            // lblAddress
            // 
            this.lblAddress.Location = new System.Drawing.Point(16, 51);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(56, 16);
            this.lblAddress.TabIndex = 8;
            this.lblAddress.Text = "Address:";
            this.toolTips.SetToolTip(this.lblAddress, "The street address of the manufacturer. ");
            this.lblAddress.Click += new System.EventHandler(this.lblAddress_Click);
            // 
            // txtManufacturer
            // 
            this.txtManufacturer.Location = new System.Drawing.Point(72, 24);
            this.txtManufacturer.MaxLength = 50;
            this.txtManufacturer.Name = "txtManufacturer";
            this.txtManufacturer.Size = new System.Drawing.Size(272, 20);
            this.txtManufacturer.TabIndex = 1;
            this.toolTips.SetToolTip(this.txtManufacturer, "Name of the device manufacturer.");
            // 
            // lblManufacturer
            // 
            this.lblManufacturer.Location = new System.Drawing.Point(16, 27);
            this.lblManufacturer.Name = "lblManufacturer";
            this.lblManufacturer.Size = new System.Drawing.Size(56, 16);
            this.lblManufacturer.TabIndex = 6;
            this.lblManufacturer.Text = "Name:";
            this.toolTips.SetToolTip(this.lblManufacturer, "The name of the device manufacturer.");
            this.lblManufacturer.Click += new System.EventHandler(this.lblManufacturer_Click);
            // 
            // tabFeatures
            // 
            this.tabFeatures.Controls.Add(this.treeFeatures);
            this.tabFeatures.Location = new System.Drawing.Point(4, 22);
            this.tabFeatures.Name = "tabFeatures";
            this.tabFeatures.Padding = new System.Windows.Forms.Padding(3);
            this.tabFeatures.Size = new System.Drawing.Size(859, 516);
            this.tabFeatures.TabIndex = 11;
            this.tabFeatures.Text = "Features";
            this.tabFeatures.UseVisualStyleBackColor = true;
            // 
            // treeFeatures
            // 
            this.treeFeatures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeFeatures.Location = new System.Drawing.Point(3, 3);
            this.treeFeatures.Name = "treeFeatures";
            this.treeFeatures.ShowNodeToolTips = true;
            this.treeFeatures.Size = new System.Drawing.Size(853, 510);
            this.treeFeatures.StateImageList = this.ilMain;
            this.treeFeatures.TabIndex = 0;
            this.treeFeatures.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeFeatures_AfterCheck);
            this.treeFeatures.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeFeatures_NodeMouseClick);
            // 
            // tabREAT
            // 
            this.tabREAT.Controls.Add(this.pnlREAT);
            this.tabREAT.Location = new System.Drawing.Point(4, 22);
            this.tabREAT.Name = "tabREAT";
            this.tabREAT.Size = new System.Drawing.Size(859, 516);
            this.tabREAT.TabIndex = 1;
            this.tabREAT.Text = "REAT Data Entry";
            this.tabREAT.UseVisualStyleBackColor = true;
            this.tabREAT.Visible = false;
            // 
            // pnlREAT
            // 
            this.pnlREAT.Controls.Add(this.txtTestLab);
            this.pnlREAT.Controls.Add(this.lblTestLab);
            this.pnlREAT.Controls.Add(this.dtTestDate);
            this.pnlREAT.Controls.Add(this.lblTestDate);
            this.pnlREAT.Controls.Add(this.txtTest);
            this.pnlREAT.Controls.Add(this.lblTest);
            this.pnlREAT.Controls.Add(this.lblTestSubjects);
            this.pnlREAT.Controls.Add(this.nTestSubjects);
            this.pnlREAT.Controls.Add(this.lblReatTrialsPerSubject);
            this.pnlREAT.Controls.Add(this.nReatTrialsPerSubject);
            this.pnlREAT.Controls.Add(this.gridREAT);
            this.pnlREAT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlREAT.Location = new System.Drawing.Point(0, 0);
            this.pnlREAT.Name = "pnlREAT";
            this.pnlREAT.Padding = new System.Windows.Forms.Padding(10, 84, 10, 10);
            this.pnlREAT.Size = new System.Drawing.Size(859, 516);
            this.pnlREAT.TabIndex = 0;
            // 
            // txtTestLab
            // 
            this.txtTestLab.Location = new System.Drawing.Point(551, 58);
            this.txtTestLab.MaxLength = 50;
            this.txtTestLab.Name = "txtTestLab";
            this.txtTestLab.Size = new System.Drawing.Size(168, 20);
            this.txtTestLab.TabIndex = 14;
            this.toolTips.SetToolTip(this.txtTestLab, "The name of the lab where the testing was performed.");
            // 
            // lblTestLab
            // 
            this.lblTestLab.Location = new System.Drawing.Point(415, 58);
            this.lblTestLab.Name = "lblTestLab";
            this.lblTestLab.Size = new System.Drawing.Size(100, 16);
            this.lblTestLab.TabIndex = 13;
            this.lblTestLab.Text = "Testing Lab:";
            this.toolTips.SetToolTip(this.lblTestLab, "The name of the testing lab used for testing the device.");
            // 
            // dtTestDate
            // 
            this.dtTestDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtTestDate.Location = new System.Drawing.Point(551, 32);
            this.dtTestDate.Name = "dtTestDate";
            this.dtTestDate.Size = new System.Drawing.Size(96, 20);
            this.dtTestDate.TabIndex = 9;
            this.toolTips.SetToolTip(this.dtTestDate, "The date the testing was completed.");
            // 
            // lblTestDate
            // 
            this.lblTestDate.Location = new System.Drawing.Point(415, 35);
            this.lblTestDate.Name = "lblTestDate";
            this.lblTestDate.Size = new System.Drawing.Size(100, 16);
            this.lblTestDate.TabIndex = 12;
            this.lblTestDate.Text = "Test Date:";
            this.toolTips.SetToolTip(this.lblTestDate, "The date the testing was completed.");
            // 
            // txtTest
            // 
            this.txtTest.Location = new System.Drawing.Point(551, 8);
            this.txtTest.MaxLength = 20;
            this.txtTest.Name = "txtTest";
            this.txtTest.Size = new System.Drawing.Size(96, 20);
            this.txtTest.TabIndex = 7;
            this.toolTips.SetToolTip(this.txtTest, "The test identification number.");
            // 
            // lblTest
            // 
            this.lblTest.Location = new System.Drawing.Point(415, 11);
            this.lblTest.Name = "lblTest";
            this.lblTest.Size = new System.Drawing.Size(100, 16);
            this.lblTest.TabIndex = 11;
            this.lblTest.Text = "Test Number:";
            this.toolTips.SetToolTip(this.lblTest, "The test number assigned to the testing of the device.");
            // 
            // lblTestSubjects
            // 
            this.lblTestSubjects.Location = new System.Drawing.Point(13, 11);
            this.lblTestSubjects.Name = "lblTestSubjects";
            this.lblTestSubjects.Size = new System.Drawing.Size(112, 23);
            this.lblTestSubjects.TabIndex = 8;
            this.lblTestSubjects.Text = "Total Test Subjects:";
            this.toolTips.SetToolTip(this.lblTestSubjects, "The total number of test subjects included in the test.");
            // 
            // nTestSubjects
            // 
            this.nTestSubjects.Location = new System.Drawing.Point(149, 8);
            this.nTestSubjects.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nTestSubjects.Name = "nTestSubjects";
            this.nTestSubjects.Size = new System.Drawing.Size(48, 20);
            this.nTestSubjects.TabIndex = 10;
            this.toolTips.SetToolTip(this.nTestSubjects, "The total number of test subjects.");
            this.nTestSubjects.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nTestSubjects.ValueChanged += new System.EventHandler(this.nTestSubjects_ValueChanged);
            // 
            // lblReatTrialsPerSubject
            // 
            this.lblReatTrialsPerSubject.Location = new System.Drawing.Point(13, 35);
            this.lblReatTrialsPerSubject.Name = "lblReatTrialsPerSubject";
            this.lblReatTrialsPerSubject.Size = new System.Drawing.Size(136, 16);
            this.lblReatTrialsPerSubject.TabIndex = 5;
            this.lblReatTrialsPerSubject.Text = "Trials Per Subject:";
            this.toolTips.SetToolTip(this.lblReatTrialsPerSubject, "The number of REAT trials per test subject.");
            // 
            // nReatTrialsPerSubject
            // 
            this.nReatTrialsPerSubject.Location = new System.Drawing.Point(149, 32);
            this.nReatTrialsPerSubject.Name = "nReatTrialsPerSubject";
            this.nReatTrialsPerSubject.Size = new System.Drawing.Size(48, 20);
            this.nReatTrialsPerSubject.TabIndex = 6;
            this.toolTips.SetToolTip(this.nReatTrialsPerSubject, "The number of REAT trials per test subject.");
            this.nReatTrialsPerSubject.ValueChanged += new System.EventHandler(this.nReatTrialsPerSubject_ValueChanged);
            // 
            // gridREAT
            // 
            this.gridREAT.AllowUserToAddRows = false;
            this.gridREAT.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridREAT.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridREAT.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridREAT.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Subject,
            this.Trial,
            this.Frequency125HZ,
            this.Frequency250HZ,
            this.Frequency500HZ,
            this.Frequency1000HZ,
            this.Frequency2000HZ,
            this.Frequency4000HZ,
            this.Frequency8000HZ});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridREAT.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridREAT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridREAT.Location = new System.Drawing.Point(10, 84);
            this.gridREAT.Name = "gridREAT";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridREAT.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gridREAT.Size = new System.Drawing.Size(839, 422);
            this.gridREAT.TabIndex = 0;
            // 
            // Subject
            // 
            this.Subject.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Subject.DataPropertyName = "Subject";
            this.Subject.HeaderText = "Subject";
            this.Subject.Name = "Subject";
            this.Subject.ReadOnly = true;
            // 
            // Trial
            // 
            this.Trial.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Trial.DataPropertyName = "Trial";
            this.Trial.HeaderText = "Trial";
            this.Trial.Name = "Trial";
            this.Trial.ReadOnly = true;
            // 
            // Frequency125HZ
            // 
            this.Frequency125HZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Frequency125HZ.DataPropertyName = "Frequency125HZ";
            dataGridViewCellStyle4.Format = "N1";
            dataGridViewCellStyle4.NullValue = null;
            this.Frequency125HZ.DefaultCellStyle = dataGridViewCellStyle4;
            this.Frequency125HZ.HeaderText = "125 Hz";
            this.Frequency125HZ.Name = "Frequency125HZ";
            // 
            // Frequency250HZ
            // 
            this.Frequency250HZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Frequency250HZ.DataPropertyName = "Frequency250HZ";
            dataGridViewCellStyle5.Format = "N1";
            dataGridViewCellStyle5.NullValue = null;
            this.Frequency250HZ.DefaultCellStyle = dataGridViewCellStyle5;
            this.Frequency250HZ.HeaderText = "250 Hz";
            this.Frequency250HZ.Name = "Frequency250HZ";
            // 
            // Frequency500HZ
            // 
            this.Frequency500HZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Frequency500HZ.DataPropertyName = "Frequency500HZ";
            dataGridViewCellStyle6.Format = "N1";
            this.Frequency500HZ.DefaultCellStyle = dataGridViewCellStyle6;
            this.Frequency500HZ.HeaderText = "500 Hz";
            this.Frequency500HZ.Name = "Frequency500HZ";
            // 
            // Frequency1000HZ
            // 
            this.Frequency1000HZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Frequency1000HZ.DataPropertyName = "Frequency1000HZ";
            dataGridViewCellStyle7.Format = "N1";
            this.Frequency1000HZ.DefaultCellStyle = dataGridViewCellStyle7;
            this.Frequency1000HZ.HeaderText = "1000 Hz";
            this.Frequency1000HZ.Name = "Frequency1000HZ";
            // 
            // Frequency2000HZ
            // 
            this.Frequency2000HZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Frequency2000HZ.DataPropertyName = "Frequency2000HZ";
            dataGridViewCellStyle8.Format = "N1";
            this.Frequency2000HZ.DefaultCellStyle = dataGridViewCellStyle8;
            this.Frequency2000HZ.HeaderText = "2000 Hz";
            this.Frequency2000HZ.Name = "Frequency2000HZ";
            // 
            // Frequency4000HZ
            // 
            this.Frequency4000HZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Frequency4000HZ.DataPropertyName = "Frequency4000HZ";
            dataGridViewCellStyle9.Format = "N1";
            this.Frequency4000HZ.DefaultCellStyle = dataGridViewCellStyle9;
            this.Frequency4000HZ.HeaderText = "4000 Hz";
            this.Frequency4000HZ.Name = "Frequency4000HZ";
            // 
            // Frequency8000HZ
            // 
            this.Frequency8000HZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Frequency8000HZ.DataPropertyName = "Frequency8000HZ";
            dataGridViewCellStyle10.Format = "N1";
            this.Frequency8000HZ.DefaultCellStyle = dataGridViewCellStyle10;
            this.Frequency8000HZ.HeaderText = "8000 Hz";
            this.Frequency8000HZ.Name = "Frequency8000HZ";
            // 
            // tabMIRE
            // 
            this.tabMIRE.Controls.Add(this.pnlMire);
            this.tabMIRE.Location = new System.Drawing.Point(4, 22);
            this.tabMIRE.Name = "tabMIRE";
            this.tabMIRE.Size = new System.Drawing.Size(859, 516);
            this.tabMIRE.TabIndex = 4;
            this.tabMIRE.Text = "MIRE Data Entry";
            this.tabMIRE.UseVisualStyleBackColor = true;
            this.tabMIRE.Visible = false;
            // 
            // pnlMire
            // 
            this.pnlMire.Controls.Add(this.gridMire);
            this.pnlMire.Controls.Add(this.lblMireTrialsPerSubject);
            this.pnlMire.Controls.Add(this.nMireTrialsPerSubject);
            this.pnlMire.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMire.Location = new System.Drawing.Point(0, 0);
            this.pnlMire.Name = "pnlMire";
            this.pnlMire.Padding = new System.Windows.Forms.Padding(10, 84, 10, 10);
            this.pnlMire.Size = new System.Drawing.Size(859, 516);
            this.pnlMire.TabIndex = 1;
            // 
            // gridMire
            // 
            this.gridMire.AllowUserToAddRows = false;
            this.gridMire.AllowUserToDeleteRows = false;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridMire.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.gridMire.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMire.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.DeviceOn,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9});
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridMire.DefaultCellStyle = dataGridViewCellStyle12;
            this.gridMire.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMire.Location = new System.Drawing.Point(10, 84);
            this.gridMire.Name = "gridMire";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridMire.RowHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.gridMire.Size = new System.Drawing.Size(839, 422);
            this.gridMire.TabIndex = 12;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Subject";
            this.dataGridViewTextBoxColumn1.HeaderText = "Subject";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Trial";
            this.dataGridViewTextBoxColumn2.HeaderText = "Trial";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // DeviceOn
            // 
            this.DeviceOn.DataPropertyName = "DeviceOn";
            this.DeviceOn.HeaderText = "Device On?";
            this.DeviceOn.Name = "DeviceOn";
            this.DeviceOn.ReadOnly = true;
            this.DeviceOn.Width = 60;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Frequency125HZ";
            dataGridViewCellStyle14.Format = "N1";
            dataGridViewCellStyle14.NullValue = null;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridViewTextBoxColumn3.HeaderText = "125 Hz";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.DataPropertyName = "Frequency250HZ";
            dataGridViewCellStyle15.Format = "N1";
            dataGridViewCellStyle15.NullValue = null;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle15;
            this.dataGridViewTextBoxColumn4.HeaderText = "250 Hz";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn5.DataPropertyName = "Frequency500HZ";
            dataGridViewCellStyle16.Format = "N1";
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle16;
            this.dataGridViewTextBoxColumn5.HeaderText = "500 Hz";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn6.DataPropertyName = "Frequency1000HZ";
            dataGridViewCellStyle17.Format = "N1";
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle17;
            this.dataGridViewTextBoxColumn6.HeaderText = "1000 Hz";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn7.DataPropertyName = "Frequency2000HZ";
            dataGridViewCellStyle18.Format = "N1";
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle18;
            this.dataGridViewTextBoxColumn7.HeaderText = "2000 Hz";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn8.DataPropertyName = "Frequency4000HZ";
            dataGridViewCellStyle19.Format = "N1";
            this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle19;
            this.dataGridViewTextBoxColumn8.HeaderText = "4000 Hz";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn9.DataPropertyName = "Frequency8000HZ";
            dataGridViewCellStyle20.Format = "N1";
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle20;
            this.dataGridViewTextBoxColumn9.HeaderText = "8000 Hz";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            // 
            // lblMireTrialsPerSubject
            // 
            this.lblMireTrialsPerSubject.Location = new System.Drawing.Point(13, 39);
            this.lblMireTrialsPerSubject.Name = "lblMireTrialsPerSubject";
            this.lblMireTrialsPerSubject.Size = new System.Drawing.Size(128, 16);
            this.lblMireTrialsPerSubject.TabIndex = 11;
            this.lblMireTrialsPerSubject.Text = "Trials Per Subject:";
            this.toolTips.SetToolTip(this.lblMireTrialsPerSubject, "The number of MIRE trials per test subject.");
            // 
            // nMireTrialsPerSubject
            // 
            this.nMireTrialsPerSubject.Location = new System.Drawing.Point(149, 39);
            this.nMireTrialsPerSubject.Name = "nMireTrialsPerSubject";
            this.nMireTrialsPerSubject.Size = new System.Drawing.Size(48, 20);
            this.nMireTrialsPerSubject.TabIndex = 10;
            this.nMireTrialsPerSubject.TabStop = false;
            this.toolTips.SetToolTip(this.nMireTrialsPerSubject, "The number of MIRE trials per test subject.");
            this.nMireTrialsPerSubject.ValueChanged += new System.EventHandler(this.nMireTrialsPerSubject_ValueChanged);
            // 
            // tabImpulse
            // 
            this.tabImpulse.Controls.Add(this.mTestLevelFilter);
            this.tabImpulse.Controls.Add(this.mCalibrationSetFilter);
            this.tabImpulse.Controls.Add(this.lblNumberOfCalibrationShots);
            this.tabImpulse.Controls.Add(this.nCalibrationShots);
            this.tabImpulse.Controls.Add(this.lblNumberOfCalibrations);
            this.tabImpulse.Controls.Add(this.nCalibrationSets);
            this.tabImpulse.Controls.Add(this.picAtfLeftChannel);
            this.tabImpulse.Controls.Add(this.lblAtfLeftChannel);
            this.tabImpulse.Controls.Add(this.picAtfRightChannel);
            this.tabImpulse.Controls.Add(this.lblAtfRightChannel);
            this.tabImpulse.Controls.Add(this.picFreeFieldChannel);
            this.tabImpulse.Controls.Add(this.lblFreeFieldChannel);
            this.tabImpulse.Controls.Add(this.lblTestFiles);
            this.tabImpulse.Controls.Add(this.gridTestFiles);
            this.tabImpulse.Controls.Add(this.lblCalibrationFiles);
            this.tabImpulse.Controls.Add(this.gridCalibrationFiles);
            this.tabImpulse.Controls.Add(this.txtImpulseTestLab);
            this.tabImpulse.Controls.Add(this.lblImpulseTestLab);
            this.tabImpulse.Controls.Add(this.dtImpulseTestDate);
            this.tabImpulse.Controls.Add(this.lblImpulseTestDate);
            this.tabImpulse.Controls.Add(this.txtImpulseTest);
            this.tabImpulse.Controls.Add(this.lblImpulseTest);
            this.tabImpulse.Controls.Add(this.lblNumberOfSamples);
            this.tabImpulse.Controls.Add(this.nSamples);
            this.tabImpulse.Controls.Add(this.lblNumberOfShots);
            this.tabImpulse.Controls.Add(this.nShots);
            this.tabImpulse.Controls.Add(this.lblNumberOfInsertions);
            this.tabImpulse.Controls.Add(this.nInsertions);
            this.tabImpulse.Location = new System.Drawing.Point(4, 22);
            this.tabImpulse.Name = "tabImpulse";
            this.tabImpulse.Padding = new System.Windows.Forms.Padding(3);
            this.tabImpulse.Size = new System.Drawing.Size(859, 516);
            this.tabImpulse.TabIndex = 10;
            this.tabImpulse.Text = "Impulse Data Entry";
            this.tabImpulse.UseVisualStyleBackColor = true;
            this.tabImpulse.Layout += new System.Windows.Forms.LayoutEventHandler(this.tabImpulse_Layout);
            this.tabImpulse.Resize += new System.EventHandler(this.tabImpulse_Resize);
            // 
            // mTestLevelFilter
            // 
            this.mTestLevelFilter.AutoCompleteCustomSource.AddRange(new string[] {
            "130",
            "150",
            "170"});
            this.mTestLevelFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mTestLevelFilter.FormattingEnabled = true;
            this.mTestLevelFilter.Items.AddRange(new object[] {
            "All Files",
            "130 dB",
            "150 dB",
            "170 dB"});
            this.mTestLevelFilter.Location = new System.Drawing.Point(96, 220);
            this.mTestLevelFilter.Name = "mTestLevelFilter";
            this.mTestLevelFilter.Size = new System.Drawing.Size(59, 21);
            this.mTestLevelFilter.TabIndex = 41;
            this.mTestLevelFilter.SelectedIndexChanged += new System.EventHandler(this.mTestLevelFilter_SelectedIndexChanged);
            // 
            // mCalibrationSetFilter
            // 
            this.mCalibrationSetFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCalibrationSetFilter.FormattingEnabled = true;
            this.mCalibrationSetFilter.Location = new System.Drawing.Point(96, 94);
            this.mCalibrationSetFilter.Name = "mCalibrationSetFilter";
            this.mCalibrationSetFilter.Size = new System.Drawing.Size(59, 21);
            this.mCalibrationSetFilter.TabIndex = 40;
            this.mCalibrationSetFilter.SelectedIndexChanged += new System.EventHandler(this.mCalibrationSetFilter_SelectedIndexChanged);
            // 
            // lblNumberOfCalibrationShots
            // 
            this.lblNumberOfCalibrationShots.Location = new System.Drawing.Point(211, 39);
            this.lblNumberOfCalibrationShots.Name = "lblNumberOfCalibrationShots";
            this.lblNumberOfCalibrationShots.Size = new System.Drawing.Size(113, 18);
            this.lblNumberOfCalibrationShots.TabIndex = 38;
            this.lblNumberOfCalibrationShots.Text = "# of Calibration Shots";
            this.toolTips.SetToolTip(this.lblNumberOfCalibrationShots, "The number of calibration sets.");
            // 
            // nCalibrationShots
            // 
            this.nCalibrationShots.Location = new System.Drawing.Point(330, 37);
            this.nCalibrationShots.Name = "nCalibrationShots";
            this.nCalibrationShots.Size = new System.Drawing.Size(59, 20);
            this.nCalibrationShots.TabIndex = 39;
            this.toolTips.SetToolTip(this.nCalibrationShots, "The number of calibration sets.");
            this.nCalibrationShots.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblNumberOfCalibrations
            // 
            this.lblNumberOfCalibrations.Location = new System.Drawing.Point(211, 12);
            this.lblNumberOfCalibrations.Name = "lblNumberOfCalibrations";
            this.lblNumberOfCalibrations.Size = new System.Drawing.Size(113, 18);
            this.lblNumberOfCalibrations.TabIndex = 36;
            this.lblNumberOfCalibrations.Text = "# of Calibration Sets";
            this.toolTips.SetToolTip(this.lblNumberOfCalibrations, "The number of calibration sets.");
            // 
            // nCalibrationSets
            // 
            this.nCalibrationSets.Location = new System.Drawing.Point(330, 10);
            this.nCalibrationSets.Name = "nCalibrationSets";
            this.nCalibrationSets.Size = new System.Drawing.Size(59, 20);
            this.nCalibrationSets.TabIndex = 37;
            this.toolTips.SetToolTip(this.nCalibrationSets, "The number of calibration sets.");
            this.nCalibrationSets.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nCalibrationSets.ValueChanged += new System.EventHandler(this.nCalibrationSets_ValueChanged);
            // 
            // picAtfLeftChannel
            // 
            this.picAtfLeftChannel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picAtfLeftChannel.Image = ((System.Drawing.Image)(resources.GetObject("picAtfLeftChannel.Image")));
            this.picAtfLeftChannel.Location = new System.Drawing.Point(448, 369);
            this.picAtfLeftChannel.Name = "picAtfLeftChannel";
            this.picAtfLeftChannel.Size = new System.Drawing.Size(385, 90);
            this.picAtfLeftChannel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAtfLeftChannel.TabIndex = 35;
            this.picAtfLeftChannel.TabStop = false;
            this.picAtfLeftChannel.Paint += new System.Windows.Forms.PaintEventHandler(this.picAtfLeftChannel_Paint);
            this.picAtfLeftChannel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picAtfLeftChannel_MouseDoubleClick);
            this.picAtfLeftChannel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picAtfLeftChannel_MouseDown);
            this.picAtfLeftChannel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picAtfLeftChannel_MouseMove);
            this.picAtfLeftChannel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picAtfLeftChannel_MouseUp);
            // 
            // lblAtfLeftChannel
            // 
            this.lblAtfLeftChannel.AutoSize = true;
            this.lblAtfLeftChannel.Location = new System.Drawing.Point(445, 348);
            this.lblAtfLeftChannel.Name = "lblAtfLeftChannel";
            this.lblAtfLeftChannel.Size = new System.Drawing.Size(90, 13);
            this.lblAtfLeftChannel.TabIndex = 34;
            this.lblAtfLeftChannel.Text = "ATF Left Channel";
            // 
            // picAtfRightChannel
            // 
            this.picAtfRightChannel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picAtfRightChannel.Image = ((System.Drawing.Image)(resources.GetObject("picAtfRightChannel.Image")));
            this.picAtfRightChannel.Location = new System.Drawing.Point(448, 245);
            this.picAtfRightChannel.Name = "picAtfRightChannel";
            this.picAtfRightChannel.Size = new System.Drawing.Size(385, 90);
            this.picAtfRightChannel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAtfRightChannel.TabIndex = 33;
            this.picAtfRightChannel.TabStop = false;
            this.picAtfRightChannel.Paint += new System.Windows.Forms.PaintEventHandler(this.picAtfRightChannel_Paint);
            this.picAtfRightChannel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picAtfRightChannel_MouseDoubleClick);
            this.picAtfRightChannel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picAtfRightChannel_MouseDown);
            this.picAtfRightChannel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picAtfRightChannel_MouseMove);
            this.picAtfRightChannel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picAtfRightChannel_MouseUp);
            // 
            // lblAtfRightChannel
            // 
            this.lblAtfRightChannel.AutoSize = true;
            this.lblAtfRightChannel.Location = new System.Drawing.Point(445, 224);
            this.lblAtfRightChannel.Name = "lblAtfRightChannel";
            this.lblAtfRightChannel.Size = new System.Drawing.Size(97, 13);
            this.lblAtfRightChannel.TabIndex = 32;
            this.lblAtfRightChannel.Text = "ATF Right Channel";
            // 
            // picFreeFieldChannel
            // 
            this.picFreeFieldChannel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picFreeFieldChannel.Image = ((System.Drawing.Image)(resources.GetObject("picFreeFieldChannel.Image")));
            this.picFreeFieldChannel.Location = new System.Drawing.Point(448, 121);
            this.picFreeFieldChannel.Name = "picFreeFieldChannel";
            this.picFreeFieldChannel.Size = new System.Drawing.Size(385, 90);
            this.picFreeFieldChannel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picFreeFieldChannel.TabIndex = 31;
            this.picFreeFieldChannel.TabStop = false;
            this.picFreeFieldChannel.Paint += new System.Windows.Forms.PaintEventHandler(this.picFreeFieldChannel_Paint);
            this.picFreeFieldChannel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picFreeFieldChannel_MouseDoubleClick);
            this.picFreeFieldChannel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picFreeFieldChannel_MouseDown);
            this.picFreeFieldChannel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picFreeFieldChannel_MouseMove);
            this.picFreeFieldChannel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picFreeFieldChannel_MouseUp);
            // 
            // lblFreeFieldChannel
            // 
            this.lblFreeFieldChannel.AutoSize = true;
            this.lblFreeFieldChannel.Location = new System.Drawing.Point(445, 100);
            this.lblFreeFieldChannel.Name = "lblFreeFieldChannel";
            this.lblFreeFieldChannel.Size = new System.Drawing.Size(95, 13);
            this.lblFreeFieldChannel.TabIndex = 30;
            this.lblFreeFieldChannel.Text = "Free Field Channel";
            // 
            // lblTestFiles
            // 
            this.lblTestFiles.AutoSize = true;
            this.lblTestFiles.Location = new System.Drawing.Point(7, 225);
            this.lblTestFiles.Name = "lblTestFiles";
            this.lblTestFiles.Size = new System.Drawing.Size(52, 13);
            this.lblTestFiles.TabIndex = 26;
            this.lblTestFiles.Text = "Test Files";
            // 
            // gridTestFiles
            // 
            this.gridTestFiles.AllowUserToAddRows = false;
            this.gridTestFiles.AllowUserToDeleteRows = false;
            this.gridTestFiles.AllowUserToResizeRows = false;
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle21.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle21.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle21.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridTestFiles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle21;
            this.gridTestFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTestFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.DLevel,
            this.dataGridViewTextBoxColumn16,
            this.dataGridViewTextBoxColumn15,
            this.dataGridViewTextBoxColumn14,
            this.dataGridViewTextBoxColumn17});
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle22.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridTestFiles.DefaultCellStyle = dataGridViewCellStyle22;
            this.gridTestFiles.Location = new System.Drawing.Point(8, 245);
            this.gridTestFiles.Name = "gridTestFiles";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridTestFiles.RowHeadersDefaultCellStyle = dataGridViewCellStyle23;
            this.gridTestFiles.RowHeadersVisible = false;
            this.gridTestFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridTestFiles.Size = new System.Drawing.Size(415, 214);
            this.gridTestFiles.TabIndex = 25;
            this.gridTestFiles.CurrentCellChanged += new System.EventHandler(this.gridTestFiles_CurrentCellChanged);
            // 
            // ID
            // 
            this.ID.DataPropertyName = "Id";
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.Visible = false;
            // 
            // DLevel
            // 
            this.DLevel.DataPropertyName = "Level";
            this.DLevel.HeaderText = "Level";
            this.DLevel.Name = "DLevel";
            this.DLevel.Width = 50;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.DataPropertyName = "Sample";
            dataGridViewCellStyle24.NullValue = null;
            this.dataGridViewTextBoxColumn16.DefaultCellStyle = dataGridViewCellStyle24;
            this.dataGridViewTextBoxColumn16.HeaderText = "Sample";
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.Width = 50;
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.DataPropertyName = "Insertion";
            this.dataGridViewTextBoxColumn15.HeaderText = "Fitting";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            this.dataGridViewTextBoxColumn15.Width = 53;
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.DataPropertyName = "Shot";
            this.dataGridViewTextBoxColumn14.HeaderText = "Shot";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            this.dataGridViewTextBoxColumn14.Width = 44;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn17.DataPropertyName = "FileName";
            dataGridViewCellStyle25.Format = "N1";
            dataGridViewCellStyle25.NullValue = null;
            this.dataGridViewTextBoxColumn17.DefaultCellStyle = dataGridViewCellStyle25;
            this.dataGridViewTextBoxColumn17.HeaderText = "Data File";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            // 
            // lblCalibrationFiles
            // 
            this.lblCalibrationFiles.AutoSize = true;
            this.lblCalibrationFiles.Location = new System.Drawing.Point(7, 100);
            this.lblCalibrationFiles.Name = "lblCalibrationFiles";
            this.lblCalibrationFiles.Size = new System.Drawing.Size(80, 13);
            this.lblCalibrationFiles.TabIndex = 24;
            this.lblCalibrationFiles.Text = "Calibration Files";
            // 
            // gridCalibrationFiles
            // 
            this.gridCalibrationFiles.AllowUserToAddRows = false;
            this.gridCalibrationFiles.AllowUserToDeleteRows = false;
            this.gridCalibrationFiles.AllowUserToResizeRows = false;
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle26.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle26.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle26.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle26.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle26.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridCalibrationFiles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle26;
            this.gridCalibrationFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCalibrationFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.mCalibrationSet,
            this.Level,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn13});
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle27.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle27.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle27.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle27.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle27.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridCalibrationFiles.DefaultCellStyle = dataGridViewCellStyle27;
            this.gridCalibrationFiles.Location = new System.Drawing.Point(6, 119);
            this.gridCalibrationFiles.Name = "gridCalibrationFiles";
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle28.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle28.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle28.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle28.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle28.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridCalibrationFiles.RowHeadersDefaultCellStyle = dataGridViewCellStyle28;
            this.gridCalibrationFiles.RowHeadersVisible = false;
            this.gridCalibrationFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridCalibrationFiles.Size = new System.Drawing.Size(416, 92);
            this.gridCalibrationFiles.TabIndex = 23;
            this.gridCalibrationFiles.CurrentCellChanged += new System.EventHandler(this.gridCalibrationFiles_CurrentCellChanged);
            // 
            // mCalibrationSet
            // 
            this.mCalibrationSet.DataPropertyName = "CalibrationSet";
            this.mCalibrationSet.HeaderText = "Calibration Set";
            this.mCalibrationSet.Name = "mCalibrationSet";
            this.mCalibrationSet.Width = 98;
            // 
            // Level
            // 
            this.Level.DataPropertyName = "Level";
            this.Level.HeaderText = "Level";
            this.Level.Name = "Level";
            this.Level.Width = 50;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DataPropertyName = "Shot";
            this.dataGridViewTextBoxColumn10.HeaderText = "Shot";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Width = 44;
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn13.DataPropertyName = "FileName";
            dataGridViewCellStyle29.Format = "N1";
            dataGridViewCellStyle29.NullValue = null;
            this.dataGridViewTextBoxColumn13.DefaultCellStyle = dataGridViewCellStyle29;
            this.dataGridViewTextBoxColumn13.HeaderText = "Data File";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            // 
            // txtImpulseTestLab
            // 
            this.txtImpulseTestLab.Location = new System.Drawing.Point(554, 57);
            this.txtImpulseTestLab.MaxLength = 50;
            this.txtImpulseTestLab.Name = "txtImpulseTestLab";
            this.txtImpulseTestLab.Size = new System.Drawing.Size(168, 20);
            this.txtImpulseTestLab.TabIndex = 22;
            this.toolTips.SetToolTip(this.txtImpulseTestLab, "The name of the lab where the testing was performed.");
            // 
            // lblImpulseTestLab
            // 
            this.lblImpulseTestLab.Location = new System.Drawing.Point(447, 60);
            this.lblImpulseTestLab.Name = "lblImpulseTestLab";
            this.lblImpulseTestLab.Size = new System.Drawing.Size(76, 16);
            this.lblImpulseTestLab.TabIndex = 21;
            this.lblImpulseTestLab.Text = "Testing Lab:";
            this.toolTips.SetToolTip(this.lblImpulseTestLab, "The name of the testing lab used for testing the device.");
            // 
            // dtImpulseTestDate
            // 
            this.dtImpulseTestDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtImpulseTestDate.Location = new System.Drawing.Point(554, 33);
            this.dtImpulseTestDate.Name = "dtImpulseTestDate";
            this.dtImpulseTestDate.Size = new System.Drawing.Size(96, 20);
            this.dtImpulseTestDate.TabIndex = 18;
            this.toolTips.SetToolTip(this.dtImpulseTestDate, "The date the testing was completed.");
            // 
            // lblImpulseTestDate
            // 
            this.lblImpulseTestDate.Location = new System.Drawing.Point(447, 36);
            this.lblImpulseTestDate.Name = "lblImpulseTestDate";
            this.lblImpulseTestDate.Size = new System.Drawing.Size(76, 16);
            this.lblImpulseTestDate.TabIndex = 20;
            this.lblImpulseTestDate.Text = "Test Date:";
            this.toolTips.SetToolTip(this.lblImpulseTestDate, "The date the testing was completed.");
            // 
            // txtImpulseTest
            // 
            this.txtImpulseTest.Location = new System.Drawing.Point(554, 9);
            this.txtImpulseTest.MaxLength = 20;
            this.txtImpulseTest.Name = "txtImpulseTest";
            this.txtImpulseTest.Size = new System.Drawing.Size(96, 20);
            this.txtImpulseTest.TabIndex = 17;
            this.toolTips.SetToolTip(this.txtImpulseTest, "The test identification number.");
            // 
            // lblImpulseTest
            // 
            this.lblImpulseTest.Location = new System.Drawing.Point(447, 12);
            this.lblImpulseTest.Name = "lblImpulseTest";
            this.lblImpulseTest.Size = new System.Drawing.Size(76, 16);
            this.lblImpulseTest.TabIndex = 19;
            this.lblImpulseTest.Text = "Test Number:";
            this.toolTips.SetToolTip(this.lblImpulseTest, "The test number assigned to the testing of the device.");
            // 
            // lblNumberOfSamples
            // 
            this.lblNumberOfSamples.Location = new System.Drawing.Point(9, 12);
            this.lblNumberOfSamples.Name = "lblNumberOfSamples";
            this.lblNumberOfSamples.Size = new System.Drawing.Size(83, 16);
            this.lblNumberOfSamples.TabIndex = 15;
            this.lblNumberOfSamples.Text = "# of Samples:";
            this.toolTips.SetToolTip(this.lblNumberOfSamples, "The number of samples per shot/insertion.");
            // 
            // nSamples
            // 
            this.nSamples.Location = new System.Drawing.Point(98, 10);
            this.nSamples.Name = "nSamples";
            this.nSamples.Size = new System.Drawing.Size(59, 20);
            this.nSamples.TabIndex = 16;
            this.toolTips.SetToolTip(this.nSamples, "The number of samples per shot/insertion.");
            this.nSamples.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nSamples.ValueChanged += new System.EventHandler(this.nImpulseCount_ValueChanged);
            // 
            // lblNumberOfShots
            // 
            this.lblNumberOfShots.Location = new System.Drawing.Point(9, 65);
            this.lblNumberOfShots.Name = "lblNumberOfShots";
            this.lblNumberOfShots.Size = new System.Drawing.Size(83, 23);
            this.lblNumberOfShots.TabIndex = 13;
            this.lblNumberOfShots.Text = "# of Shots:";
            this.toolTips.SetToolTip(this.lblNumberOfShots, "The number of shots per insertion/sample");
            // 
            // nShots
            // 
            this.nShots.Location = new System.Drawing.Point(98, 63);
            this.nShots.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nShots.Name = "nShots";
            this.nShots.Size = new System.Drawing.Size(59, 20);
            this.nShots.TabIndex = 14;
            this.toolTips.SetToolTip(this.nShots, "The number of shots per insertion/sample.");
            this.nShots.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nShots.ValueChanged += new System.EventHandler(this.nImpulseCount_ValueChanged);
            // 
            // lblNumberOfInsertions
            // 
            this.lblNumberOfInsertions.Location = new System.Drawing.Point(9, 38);
            this.lblNumberOfInsertions.Name = "lblNumberOfInsertions";
            this.lblNumberOfInsertions.Size = new System.Drawing.Size(83, 16);
            this.lblNumberOfInsertions.TabIndex = 11;
            this.lblNumberOfInsertions.Text = "# of Fittings:";
            this.toolTips.SetToolTip(this.lblNumberOfInsertions, "The number of fittings");
            // 
            // nInsertions
            // 
            this.nInsertions.Location = new System.Drawing.Point(98, 36);
            this.nInsertions.Name = "nInsertions";
            this.nInsertions.Size = new System.Drawing.Size(59, 20);
            this.nInsertions.TabIndex = 12;
            this.toolTips.SetToolTip(this.nInsertions, "The number of insertions");
            this.nInsertions.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nInsertions.ValueChanged += new System.EventHandler(this.nImpulseCount_ValueChanged);
            // 
            // barMain
            // 
            this.barMain.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.barMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.btnOpen,
            this.btnNew,
            this.btnSave,
            this.btnReport,
            this.btnImport,
            this.btnHelp});
            this.barMain.ButtonSize = new System.Drawing.Size(32, 32);
            this.barMain.DropDownArrows = true;
            this.barMain.ImageList = this.ilMain;
            this.barMain.Location = new System.Drawing.Point(0, 0);
            this.barMain.Name = "barMain";
            this.barMain.ShowToolTips = true;
            this.barMain.Size = new System.Drawing.Size(867, 58);
            this.barMain.TabIndex = 4;
            this.barMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.barMain_ButtonClick);
            // 
            // btnOpen
            // 
            this.btnOpen.ImageIndex = 0;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Text = "Open Project";
            this.btnOpen.ToolTipText = "Open an existing project";
            // 
            // btnNew
            // 
            this.btnNew.ImageIndex = 2;
            this.btnNew.Name = "btnNew";
            this.btnNew.Text = "New Project";
            this.btnNew.ToolTipText = "Create a new project";
            // 
            // btnSave
            // 
            this.btnSave.ImageIndex = 1;
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save Project";
            this.btnSave.ToolTipText = "Save current project";
            // 
            // btnReport
            // 
            this.btnReport.ImageIndex = 3;
            this.btnReport.Name = "btnReport";
            this.btnReport.Text = "Create Report";
            this.btnReport.ToolTipText = "Create rating report";
            // 
            // btnImport
            // 
            this.btnImport.ImageIndex = 4;
            this.btnImport.Name = "btnImport";
            this.btnImport.Text = "Import Data";
            this.btnImport.ToolTipText = "Import data from a text file";
            // 
            // btnHelp
            // 
            this.btnHelp.ImageIndex = 5;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Text = "Help";
            // 
            // GroupBox2
            // 
            this.GroupBox2.Location = new System.Drawing.Point(352, 80);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(344, 128);
            this.GroupBox2.TabIndex = 5;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "Manufacturer";
            // 
            // dlgSaveReport
            // 
            this.dlgSaveReport.Filter = "Portable Document Format|*.pdf";
            this.dlgSaveReport.Title = "Save Report As";
            // 
            // dlgOpenImage
            // 
            this.dlgOpenImage.Filter = "Image Files(*.jpg;*.png;*.tif)|*.JPG;*.PNG;*.TIF;*.jpeg;*.tiff|All files (*.*)|*.*" +
                "";
            this.dlgOpenImage.FileOk += new System.ComponentModel.CancelEventHandler(this.dlgOpenImage_FileOk);
            // 
            // dataGridTextBoxColumn39
            // 
            this.dataGridTextBoxColumn39.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn39.Format = "";
            this.dataGridTextBoxColumn39.FormatInfo = null;
            this.dataGridTextBoxColumn39.HeaderText = "8000 Hz";
            this.dataGridTextBoxColumn39.MappingName = "Frequency8000Hz";
            this.dataGridTextBoxColumn39.Width = 75;
            // 
            // dataGridTextBoxColumn38
            // 
            this.dataGridTextBoxColumn38.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn38.Format = "";
            this.dataGridTextBoxColumn38.FormatInfo = null;
            this.dataGridTextBoxColumn38.HeaderText = "4000 Hz";
            this.dataGridTextBoxColumn38.MappingName = "Frequency4000Hz";
            this.dataGridTextBoxColumn38.Width = 75;
            // 
            // dataGridTextBoxColumn37
            // 
            this.dataGridTextBoxColumn37.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn37.Format = "";
            this.dataGridTextBoxColumn37.FormatInfo = null;
            this.dataGridTextBoxColumn37.HeaderText = "2000 Hz";
            this.dataGridTextBoxColumn37.MappingName = "Frequency2000Hz";
            this.dataGridTextBoxColumn37.Width = 75;
            // 
            // dataGridTextBoxColumn36
            // 
            this.dataGridTextBoxColumn36.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn36.Format = "";
            this.dataGridTextBoxColumn36.FormatInfo = null;
            this.dataGridTextBoxColumn36.HeaderText = "1000 Hz";
            this.dataGridTextBoxColumn36.MappingName = "Frequency1000Hz";
            this.dataGridTextBoxColumn36.Width = 75;
            // 
            // dataGridTextBoxColumn35
            // 
            this.dataGridTextBoxColumn35.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn35.Format = "";
            this.dataGridTextBoxColumn35.FormatInfo = null;
            this.dataGridTextBoxColumn35.HeaderText = "500 Hz";
            this.dataGridTextBoxColumn35.MappingName = "Frequency500Hz";
            this.dataGridTextBoxColumn35.Width = 75;
            // 
            // dataGridTextBoxColumn34
            // 
            this.dataGridTextBoxColumn34.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn34.Format = "";
            this.dataGridTextBoxColumn34.FormatInfo = null;
            this.dataGridTextBoxColumn34.HeaderText = "250 Hz";
            this.dataGridTextBoxColumn34.MappingName = "Frequency250Hz";
            this.dataGridTextBoxColumn34.Width = 75;
            // 
            // dataGridTextBoxColumn33
            // 
            this.dataGridTextBoxColumn33.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn33.Format = "";
            this.dataGridTextBoxColumn33.FormatInfo = null;
            this.dataGridTextBoxColumn33.HeaderText = "125 Hz";
            this.dataGridTextBoxColumn33.MappingName = "Frequency125Hz";
            this.dataGridTextBoxColumn33.Width = 75;
            // 
            // dataGridTextBoxColumn32
            // 
            this.dataGridTextBoxColumn32.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn32.Format = "";
            this.dataGridTextBoxColumn32.FormatInfo = null;
            this.dataGridTextBoxColumn32.HeaderText = "Trial";
            this.dataGridTextBoxColumn32.MappingName = "Number";
            this.dataGridTextBoxColumn32.ReadOnly = true;
            this.dataGridTextBoxColumn32.Width = 55;
            // 
            // dataGridTextBoxColumn31
            // 
            this.dataGridTextBoxColumn31.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn31.Format = "";
            this.dataGridTextBoxColumn31.FormatInfo = null;
            this.dataGridTextBoxColumn31.HeaderText = "Subject";
            this.dataGridTextBoxColumn31.MappingName = "Subject";
            this.dataGridTextBoxColumn31.ReadOnly = true;
            this.dataGridTextBoxColumn31.Width = 55;
            // 
            // dataGridTextBoxColumn29
            // 
            this.dataGridTextBoxColumn29.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn29.Format = "";
            this.dataGridTextBoxColumn29.FormatInfo = null;
            this.dataGridTextBoxColumn29.HeaderText = "8000 Hz";
            this.dataGridTextBoxColumn29.MappingName = "Frequency8000Hz";
            this.dataGridTextBoxColumn29.Width = 75;
            // 
            // dataGridTextBoxColumn28
            // 
            this.dataGridTextBoxColumn28.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn28.Format = "";
            this.dataGridTextBoxColumn28.FormatInfo = null;
            this.dataGridTextBoxColumn28.HeaderText = "4000 Hz";
            this.dataGridTextBoxColumn28.MappingName = "Frequency4000Hz";
            this.dataGridTextBoxColumn28.Width = 75;
            // 
            // dataGridTextBoxColumn27
            // 
            this.dataGridTextBoxColumn27.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn27.Format = "";
            this.dataGridTextBoxColumn27.FormatInfo = null;
            this.dataGridTextBoxColumn27.HeaderText = "2000 Hz";
            this.dataGridTextBoxColumn27.MappingName = "Frequency2000Hz";
            this.dataGridTextBoxColumn27.Width = 75;
            // 
            // dataGridTextBoxColumn26
            // 
            this.dataGridTextBoxColumn26.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn26.Format = "";
            this.dataGridTextBoxColumn26.FormatInfo = null;
            this.dataGridTextBoxColumn26.HeaderText = "1000 Hz";
            this.dataGridTextBoxColumn26.MappingName = "Frequency1000Hz";
            this.dataGridTextBoxColumn26.Width = 75;
            // 
            // dataGridTextBoxColumn25
            // 
            this.dataGridTextBoxColumn25.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn25.Format = "";
            this.dataGridTextBoxColumn25.FormatInfo = null;
            this.dataGridTextBoxColumn25.HeaderText = "500 Hz";
            this.dataGridTextBoxColumn25.MappingName = "Frequency500Hz";
            this.dataGridTextBoxColumn25.Width = 75;
            // 
            // dataGridTextBoxColumn24
            // 
            this.dataGridTextBoxColumn24.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn24.Format = "";
            this.dataGridTextBoxColumn24.FormatInfo = null;
            this.dataGridTextBoxColumn24.HeaderText = "250 Hz";
            this.dataGridTextBoxColumn24.MappingName = "Frequency250Hz";
            this.dataGridTextBoxColumn24.Width = 75;
            // 
            // dataGridTextBoxColumn23
            // 
            this.dataGridTextBoxColumn23.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn23.Format = "";
            this.dataGridTextBoxColumn23.FormatInfo = null;
            this.dataGridTextBoxColumn23.HeaderText = "125 Hz";
            this.dataGridTextBoxColumn23.MappingName = "Frequency125Hz";
            this.dataGridTextBoxColumn23.Width = 75;
            // 
            // dataGridTextBoxColumn22
            // 
            this.dataGridTextBoxColumn22.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn22.Format = "";
            this.dataGridTextBoxColumn22.FormatInfo = null;
            this.dataGridTextBoxColumn22.HeaderText = "Trial";
            this.dataGridTextBoxColumn22.MappingName = "Number";
            this.dataGridTextBoxColumn22.ReadOnly = true;
            this.dataGridTextBoxColumn22.Width = 55;
            // 
            // dataGridTextBoxColumn21
            // 
            this.dataGridTextBoxColumn21.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn21.Format = "";
            this.dataGridTextBoxColumn21.FormatInfo = null;
            this.dataGridTextBoxColumn21.HeaderText = "Subject";
            this.dataGridTextBoxColumn21.MappingName = "Subject";
            this.dataGridTextBoxColumn21.ReadOnly = true;
            this.dataGridTextBoxColumn21.Width = 55;
            // 
            // dlgImportData
            // 
            this.dlgImportData.Filter = "Comma-delimited data files|*.csv|All files|*.*";
            this.dlgImportData.Title = "Open file containing REAT data";
            // 
            // dlgImportFolder
            // 
            this.dlgImportFolder.Description = "Locate folder containing data files.";
            this.dlgImportFolder.SelectedPath = "C:\\Projects\\NORBETOR\\HpdSuite\\Calculator\\TestData\\Etymotic_EB1";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMainStatusLabel,
            this.toolStripMainProgressBar});
            this.statusStrip.Location = new System.Drawing.Point(0, 580);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(867, 22);
            this.statusStrip.TabIndex = 39;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripMainStatusLabel
            // 
            this.toolStripMainStatusLabel.AutoSize = false;
            this.toolStripMainStatusLabel.Margin = new System.Windows.Forms.Padding(12, 3, 0, 2);
            this.toolStripMainStatusLabel.Name = "toolStripMainStatusLabel";
            this.toolStripMainStatusLabel.Size = new System.Drawing.Size(415, 17);
            this.toolStripMainStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripMainProgressBar
            // 
            this.toolStripMainProgressBar.AutoSize = false;
            this.toolStripMainProgressBar.Margin = new System.Windows.Forms.Padding(26, 3, 1, 3);
            this.toolStripMainProgressBar.Name = "toolStripMainProgressBar";
            this.toolStripMainProgressBar.Size = new System.Drawing.Size(385, 16);
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(867, 602);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.barMain);
            this.Controls.Add(this.Panel1);
            this.Menu = this.menuMain;
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.MainForm_Layout);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.Panel1.ResumeLayout(false);
            this.TabControl1.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.grpTesting.ResumeLayout(false);
            this.grpImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.grpAttenuationFeatures.ResumeLayout(false);
            this.grpDeviceId.ResumeLayout(false);
            this.grpDeviceId.PerformLayout();
            this.grpDeviceForm.ResumeLayout(false);
            this.grpManufacturer.ResumeLayout(false);
            this.grpManufacturer.PerformLayout();
            this.tabFeatures.ResumeLayout(false);
            this.tabREAT.ResumeLayout(false);
            this.pnlREAT.ResumeLayout(false);
            this.pnlREAT.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nTestSubjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nReatTrialsPerSubject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridREAT)).EndInit();
            this.tabMIRE.ResumeLayout(false);
            this.pnlMire.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMire)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nMireTrialsPerSubject)).EndInit();
            this.tabImpulse.ResumeLayout(false);
            this.tabImpulse.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nCalibrationShots)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nCalibrationSets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAtfLeftChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAtfRightChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFreeFieldChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTestFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCalibrationFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nSamples)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nShots)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nInsertions)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog dlgOpenProject;
        private System.Windows.Forms.MainMenu menuMain;
        private System.Windows.Forms.MenuItem miFile;
        private System.Windows.Forms.MenuItem miNew;
        private System.Windows.Forms.MenuItem miOpen;
        private System.Windows.Forms.MenuItem miClose;
        private System.Windows.Forms.MenuItem miSep1;
        private System.Windows.Forms.MenuItem miSave;
        private System.Windows.Forms.MenuItem miSaveAs;
        private System.Windows.Forms.MenuItem miSep2;
        private System.Windows.Forms.MenuItem miExit;
        private System.Windows.Forms.MenuItem miEdit;
        private System.Windows.Forms.MenuItem miUndo;
        private System.Windows.Forms.MenuItem miRedo;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem miCut;
        private System.Windows.Forms.MenuItem miCopy;
        private System.Windows.Forms.MenuItem miPaste;
        private System.Windows.Forms.MenuItem miData;
        private System.Windows.Forms.MenuItem miReport;
        private System.Windows.Forms.MenuItem miReportAs;
        private System.Windows.Forms.MenuItem miDataSep1;
        private System.Windows.Forms.MenuItem miImportREAT;
        private System.Windows.Forms.MenuItem miImportMire;
        private System.Windows.Forms.MenuItem miImportImpulse;
        private System.Windows.Forms.MenuItem miHelp;
        private System.Windows.Forms.MenuItem miContents;
        private System.Windows.Forms.MenuItem miSearch;
        private System.Windows.Forms.MenuItem miIndex;
        private System.Windows.Forms.MenuItem MenuItem5;
        private System.Windows.Forms.MenuItem miAbout;
        private System.Windows.Forms.ImageList ilMain;
        private System.Windows.Forms.SaveFileDialog dlgSaveProject;
        private System.Windows.Forms.Panel Panel1;
        private System.Windows.Forms.TabControl TabControl1;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.GroupBox grpTesting;
        private System.Windows.Forms.CheckedListBox cbTests;
        private System.Windows.Forms.GroupBox grpImage;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.GroupBox grpAttenuationFeatures;
        private System.Windows.Forms.CheckBox cbFlatFrequencyResponse;
        private System.Windows.Forms.CheckBox cbHearingEnhancement;
        private System.Windows.Forms.CheckBox cbElectronic;
        private System.Windows.Forms.CheckBox cbActiveNoiseReduction;
        private System.Windows.Forms.CheckBox cbPassiveNonlinear;
        private System.Windows.Forms.CheckBox cbPassiveLinear;
        private System.Windows.Forms.GroupBox grpDeviceId;
        private System.Windows.Forms.ComboBox cbCountryOfManufacture;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtModel;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.GroupBox grpDeviceForm;
        private System.Windows.Forms.RadioButton rbCustomManufactured;
        private System.Windows.Forms.RadioButton rbHelmet;
        private System.Windows.Forms.RadioButton rbBanded;
        private System.Windows.Forms.RadioButton rbEarplug;
        private System.Windows.Forms.RadioButton rbEarmuff;
        private System.Windows.Forms.GroupBox grpManufacturer;
        private System.Windows.Forms.TextBox txtWebsite;
        private System.Windows.Forms.Label lblWebsite;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.ComboBox cbState;
        private System.Windows.Forms.ComboBox cbCountry;
        private System.Windows.Forms.TextBox txtAddress2;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.TextBox txtZip;
        private System.Windows.Forms.Label lblZip;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.TextBox txtAddress1;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox txtManufacturer;
        private System.Windows.Forms.Label lblManufacturer;
        private System.Windows.Forms.TabPage tabFeatures;
        private System.Windows.Forms.TreeView treeFeatures;
        private System.Windows.Forms.TabPage tabREAT;
        private System.Windows.Forms.Panel pnlREAT;
        private System.Windows.Forms.TextBox txtTestLab;
        private System.Windows.Forms.Label lblTestLab;
        private System.Windows.Forms.DateTimePicker dtTestDate;
        private System.Windows.Forms.Label lblTestDate;
        private System.Windows.Forms.TextBox txtTest;
        private System.Windows.Forms.Label lblTest;
        private System.Windows.Forms.Label lblTestSubjects;
        private System.Windows.Forms.NumericUpDown nTestSubjects;
        private System.Windows.Forms.Label lblReatTrialsPerSubject;
        private System.Windows.Forms.NumericUpDown nReatTrialsPerSubject;
        private System.Windows.Forms.DataGridView gridREAT;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subject;
        private System.Windows.Forms.DataGridViewTextBoxColumn Trial;
        private System.Windows.Forms.DataGridViewTextBoxColumn Frequency125HZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn Frequency250HZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn Frequency500HZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn Frequency1000HZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn Frequency2000HZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn Frequency4000HZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn Frequency8000HZ;
        private System.Windows.Forms.TabPage tabMIRE;
        private System.Windows.Forms.Panel pnlMire;
        private System.Windows.Forms.DataGridView gridMire;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DeviceOn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.Label lblMireTrialsPerSubject;
        private System.Windows.Forms.NumericUpDown nMireTrialsPerSubject;
        private System.Windows.Forms.TabPage tabImpulse;
        private System.Windows.Forms.ComboBox mTestLevelFilter;
        private System.Windows.Forms.ComboBox mCalibrationSetFilter;
        private System.Windows.Forms.Label lblNumberOfCalibrationShots;
        private System.Windows.Forms.NumericUpDown nCalibrationShots;
        private System.Windows.Forms.Label lblNumberOfCalibrations;
        private System.Windows.Forms.NumericUpDown nCalibrationSets;
        private System.Windows.Forms.PictureBox picAtfLeftChannel;
        private System.Windows.Forms.Label lblAtfLeftChannel;
        private System.Windows.Forms.PictureBox picAtfRightChannel;
        private System.Windows.Forms.Label lblAtfRightChannel;
        private System.Windows.Forms.PictureBox picFreeFieldChannel;
        private System.Windows.Forms.Label lblFreeFieldChannel;
        private System.Windows.Forms.Label lblTestFiles;
        private System.Windows.Forms.DataGridView gridTestFiles;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn DLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.Label lblCalibrationFiles;
        private System.Windows.Forms.DataGridView gridCalibrationFiles;
        private System.Windows.Forms.DataGridViewTextBoxColumn mCalibrationSet;
        private System.Windows.Forms.DataGridViewTextBoxColumn Level;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.TextBox txtImpulseTestLab;
        private System.Windows.Forms.Label lblImpulseTestLab;
        private System.Windows.Forms.DateTimePicker dtImpulseTestDate;
        private System.Windows.Forms.Label lblImpulseTestDate;
        private System.Windows.Forms.TextBox txtImpulseTest;
        private System.Windows.Forms.Label lblImpulseTest;
        private System.Windows.Forms.Label lblNumberOfSamples;
        private System.Windows.Forms.NumericUpDown nSamples;
        private System.Windows.Forms.Label lblNumberOfShots;
        private System.Windows.Forms.NumericUpDown nShots;
        private System.Windows.Forms.Label lblNumberOfInsertions;
        private System.Windows.Forms.NumericUpDown nInsertions;
        private System.Windows.Forms.ToolBar barMain;
        private System.Windows.Forms.ToolBarButton btnOpen;
        private System.Windows.Forms.ToolBarButton btnNew;
        private System.Windows.Forms.ToolBarButton btnSave;
        private System.Windows.Forms.ToolBarButton btnReport;
        private System.Windows.Forms.ToolBarButton btnImport;
        private System.Windows.Forms.ToolBarButton btnHelp;
        private System.Windows.Forms.GroupBox GroupBox2;
        private System.Windows.Forms.ToolTip toolTips;
        private System.Windows.Forms.SaveFileDialog dlgSaveReport;
        private System.Windows.Forms.OpenFileDialog dlgOpenImage;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn39;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn38;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn37;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn36;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn35;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn34;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn33;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn32;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn31;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn29;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn28;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn27;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn26;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn25;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn24;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn23;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn22;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn21;
        private System.Windows.Forms.OpenFileDialog dlgImportData;
        private System.Windows.Forms.FolderBrowserDialog dlgImportFolder;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripMainStatusLabel;
        private System.Windows.Forms.ToolStripProgressBar toolStripMainProgressBar;
    }
}
