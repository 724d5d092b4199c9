/*
 * Main window of a remote control panel for an amplifier. It either drives the amplifier itself
 * through an Amplifier object and shares it through an AmpServer, or joins such a server as an
 * AmpClient. In both cases the same _amp_* handlers turn the link's events into meters, buttons,
 * status labels and a fault box. A connection starts from the command line once the window is
 * shown, or from the toolbar dialogs, and each start path refuses while another link exists. Link
 * events may arrive off the UI thread and reach controls through the Set* helpers, which marshal
 * with Invoke. User clicks go back out as SetButton, SetSlider or SetDropdown calls on whichever
 * link exists, with the local amplifier checked first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Net.Security;
using System.Net.Sockets;
using RCF;


namespace KPA1500_Remote
{
    public partial class MainForm : Form
    {
        #region Amplifier

        /// <summary>
        /// Local amplifier link. Only StartServer sets it, and only after a successful connect; the
        /// disconnect and closing paths clear it. While it is non-null, every input handler and
        /// IsPowerOn use it in preference to _ampClient.
        /// </summary>
        private Amplifier _amp = null;

        #endregion Amplifier

        #region Client and Server

        /// <summary>
        /// Link to a remote server, created by toolStripButtonConnect_Click. It raises the same
        /// data events as _amp, so the same handlers fill the display whichever side is in use.
        /// </summary>
        private AmpClient _ampClient = null;
        /// <summary>
        /// Server that shares _amp with remote clients. StartServer creates it only after the
        /// amplifier connects, and it also does so for a local connection, where the listen port is
        /// 0.
        /// </summary>
        private AmpServer _ampServer = null;

        #endregion Client and Server

        #region Private Members

        // Command Line Arguments
        private string args_comport_ipaddress = null;
        /// <summary>
        /// Second argument. On a serial link it is the baud rate, and on a network link it is the
        /// amplifier's TCP port; MainForm_Shown passes it in both roles. If the text does not
        /// parse, TryParse leaves 0.
        /// </summary>
        private int args_combaud_ampport = 0;
        /// <summary>
        /// Third argument, the port the server listens on. A value of 0 makes StartServer title the
        /// window as a local connection instead of hosting.
        /// </summary>
        private int args_tcpport = 0;
        /// <summary>
        /// False only when the first argument contains "com" in any letter case, so "COM3" selects
        /// serial and any other text selects network.
        /// </summary>
        private bool args_UseNetwork = false;

        // Path of Server Settings Dialog
        private string _serverFile = Utils.GetUserDataPath() + "\\kpa1500_server_settings.txt";

        /// <summary>
        /// File read by LoadLogin as comma-separated text: element 0 is the user name and element 1
        /// is the password.
        /// </summary>
        private string _loginFile = Utils.GetUserDataPath() + "\\kpa1500_login.txt";


        // Defaults
        private int maxConnections = 10;
        /// <summary>
        /// Zero-length value handed to AmpServer.MaxConnectionTime until a host dialog supplies its
        /// own.
        /// </summary>
        private TimeSpan maxConnectionTime = new TimeSpan(0);
        /// <summary>
        /// Serial response timeout in milliseconds, passed to the Amplifier constructor. A fourth
        /// command-line argument overwrites it, and one that fails to parse leaves 0 here, because
        /// TryParse writes its out value on failure.
        /// </summary>
        private int responseTimeout = 1000;
        /// <summary>
        /// Default login for the server. LoadLogin or a host dialog replace both fields, and
        /// StartServer restores the default for either one that is empty.
        /// </summary>
        private string user = "admin";
        private string pass = "admin";

        /// <summary>
        /// Set when the arguments bring up the help box, so that MainForm_Shown skips the automatic
        /// start.
        /// </summary>
        private bool CommandLineError = false;
        /// <summary>
        /// Set by _ampServer_UserIn when a client arrives; _ampServer_UserOut acts only after this
        /// is true. It is written from server events, hence volatile, and nothing in this file sets
        /// it back to false.
        /// </summary>
        private volatile bool UserWasConnected = false;
        /// <summary>
        /// One of "None", "Hard" or "Soft". _amp_Fault writes it on whatever thread raises the
        /// fault, and timerBlinkFault_Tick reads it on the UI thread.
        /// </summary>
        private volatile string FaultType = "None";

        /// <summary>
        /// True while the mini horizontal layout shows. It decides whether closing the window only
        /// returns to the normal layout, and which registry value the On Top box writes.
        /// </summary>
        private bool MiniShowing = false;

        /// <summary>
        /// Layout most recently applied by SetDisplayMode.
        /// </summary>
        private DisplayMode _dispMode = DisplayMode.Normal;
        /// <summary>
        /// True only while SetDisplayMode rebuilds the layout. Every input handler checks it, so no
        /// command is sent while controls are being moved and changed.
        /// </summary>
        private bool _ignoreGuiEvents = false;

        /// <summary>
        /// While true, meter, band, button and fault updates are also forwarded to
        /// _formMiniVertical. MainForm_Load sets it even though that form starts hidden.
        /// </summary>
        public bool MiniVerticalShowing = false;

        // the fonts of a checked and an unchecked state button, made once and shared
        private Font _checkedFont = new Font(System.Drawing.FontFamily.GenericSansSerif, 10, FontStyle.Bold);
        private Font _uncheckedFont = new Font(System.Drawing.FontFamily.GenericSansSerif, 9, FontStyle.Regular);

        /// <summary>
        /// Display Mode
        /// </summary>
        public enum DisplayMode
        {
            /// <summary>
            /// Normal shows the toolbar and every row. Mini hides the toolbar and the current,
            /// voltage and fan rows and stacks the buttons in a narrow left column. Micro also
            /// hides the temperature row and the power button.
            /// </summary>
            Normal = 0,
            Mini = 1,
            Micro = 2
        }

 
        

        #endregion Private Members

        #region Constructor, Loaded Event

        /// <summary>
        /// Reads the arguments before the controls exist, then builds the controls, disables them,
        /// sets the fault font and gives each meter bar its colours and thresholds. Connecting is
        /// left to MainForm_Shown.
        /// </summary>
        public MainForm(string[] args)
        {
            #region Command Line Arguments


            // && binds tighter than ||. The help box therefore shows for a lone argument
            // containing "help", or for any one or two arguments; with none, the program waits for
            // the toolbar. For example, "COM1 230400" alone shows help and sets CommandLineError,
            // while three or four arguments start automatically.
            if (args.Length == 1 && args[0].ToLower().Contains("help") || (args.Length != 0 && args.Length < 3))
            {
                MessageBox.Show("Command Line Help\r\n\r\n" +
                "USB Connection Example:\r\n" +
                "Comport Number   Baud Rate   Server Port   Com Port Response Timeout Ms\r\n" +
                "COM1 230400 4526 100" +
                "\r\n\r\n\r\n" +
                "Ethernet Connection Example:\r\n" +
                "IP Address   Amplifier TCP Port   Remote Server Port\r\n" +
                "192.168.0.125 1500 4626\r\n", "KPA 1500-Remote Command Line Help");
                CommandLineError = true;
            }

            if (args.Length > 0)
            {
                args_comport_ipaddress = args[0];
                args_UseNetwork = (args_comport_ipaddress.ToLower().Contains("com")) ? false : true;
            }

            // Each optional argument is parsed only if present; a missing one leaves the field at
            // its default.
            if (args.Length > 1)
                Int32.TryParse(args[1], out args_combaud_ampport);

            if (args.Length > 2)
                Int32.TryParse(args[2], out args_tcpport);

            if (args.Length > 3)
                Int32.TryParse(args[3], out responseTimeout);

            #endregion Command Line Arguments

            InitializeComponent();

            this.Icon = KPA1500_Remote.Properties.Resources.DralarelIcon;

            // The controls stay disabled until a link reports that it is connected, through
            // _amp_Connected or a successful client connect.
            this.panelControls.Enabled = false;
            this.textBoxAmpFaults.Font = new Font(System.Drawing.FontFamily.GenericSansSerif, 16, FontStyle.Bold);


            #region ProgressBars

            // SetColor sets the bar's back and fore colours. SetWarning and SetOverload then give
            // the colour pairs used above each threshold, in bar units. The power bar runs to 2000
            // units, turns to warning colours at 1501 and to overload colours at 1750.
            SetColor(progressBarAmpPower, Color.ForestGreen, Color.GreenYellow);
            
            progressBarAmpPower.SetWarning(Color.Yellow, Color.DarkGoldenrod, 1501);
            progressBarAmpPower.SetOverload(Color.Red, Color.DarkRed, 1750);

            SetColor(progressBarAmpSWR, Color.ForestGreen, Color.GreenYellow);
            // SWR bar units are ten times the ratio, as computed in _amp_Meter, so 15 is 1.5:1 and
            // 24 is 2.4:1.
            progressBarAmpSWR.SetWarning(Color.Yellow, Color.DarkGoldenrod, 15);
            progressBarAmpSWR.SetOverload(Color.Red, Color.DarkRed, 24);

            
            SetColor(progressBarAmpCurrent, Color.SkyBlue, Color.Navy);
            // Current bar units are the integer value of the reported text, so a reading of "072"
            // is past the warning level of 70.
            progressBarAmpCurrent.SetWarning(Color.Yellow, Color.DarkGoldenrod, 70);
            progressBarAmpCurrent.SetOverload(Color.Red, Color.DarkRed, 80);

           
            // The voltage bar gets base colours only, with no warning or overload level.
            SetColor(progressBarAmpVoltage, Color.SkyBlue, Color.Navy);
            
            SetColor(progressBarAmpTemp, Color.SkyBlue, Color.Navy);
            // Temperature bar units are the reported number, on a bar that runs to 150.
            progressBarAmpTemp.SetWarning(Color.Yellow, Color.DarkGoldenrod, 100);
            progressBarAmpTemp.SetOverload(Color.Red, Color.DarkRed, 103);

            #endregion ProgressBars


            // Shown and FormClosing are attached here rather than in InitializeComponent.
            this.Shown += new EventHandler(MainForm_Shown);
            this.FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
        }


        /// <summary>
        /// Runs once the window is visible. It loads the saved login first, so that StartServer
        /// hands that login to the server, and then starts from the arguments unless help was
        /// shown. The first argument is passed as both port name and host, and the second as both
        /// baud rate and amplifier port, because StartServer picks which pair to use from
        /// useNetwork.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            LoadLogin();

            if (!CommandLineError && (args_comport_ipaddress != null) && (!args_comport_ipaddress.ToLower().Contains("help")))
            {
                try
                {
                    // Any exception thrown while starting ends in a generic message that points at
                    // /help.
                    StartServer(args_comport_ipaddress,
                            args_combaud_ampport,
                            responseTimeout,
                            args_tcpport,
                            args_UseNetwork,
                            args_comport_ipaddress,
                            args_combaud_ampport);
                }
                catch
                {
                    MessageBox.Show("Invalid Command Line Arguments:\r\n\r\n" +
                    "Start Program with /help for Help");
                }
            }
        }

        #endregion Constructor, Loaded Event

        #region AmpServer and Amp Initialization and Run

        /// <summary>
        /// LoadLogin
        /// </summary>
        public void LoadLogin()
        {
            // Load Server Dialog Settings
            if (System.IO.File.Exists(_loginFile))
            {
                // If the file is missing, the current defaults stay in place.
                string val = System.IO.File.ReadAllText(_loginFile);
                user = CommaSeparatedValues.ElementAt(val, 0);
                pass = CommaSeparatedValues.ElementAt(val, 1);

            }
        }


        /// <summary>
        /// Connects to the amplifier and, on success, wraps it in an AmpServer that listens on tcp.
        /// The connect blocks the UI thread up to the ConnectAndWait limit: 15 seconds for serial
        /// and 35 seconds for network. com and baud serve the serial link, host and port the
        /// network link, and useNetwork picks which. On failure the amplifier is disposed, an error
        /// box shows and the start buttons are enabled again.
        /// </summary>
        private void StartServer(string com, int baud, int timeout, int tcp, bool useNetwork, string host, int port)
        {
          
            textBoxAmpFaults.Text = "Connecting...";
            // DoEvents lets the status text paint before the long blocking connect starts.
            Application.DoEvents();

            // Create the Amp Object using the Amplifier Class
            _amp = new Amplifier(Amplifier.Drivers.amp_KPA1500,
                com,
                baud,
                timeout,
                useNetwork,
                host,
                port,
                "",
                "0",
                true);

            // Connect Events
            _amp.Connected += new EventHandler(_amp_Connected);
            // Every handler is attached before ConnectAndWait, so reports raised during the
            // connect already reach the display.
            _amp.Disconnected += new EventHandler(_amp_Disconnected);
            _amp.Info += new ItemDataEventHandler(_amp_Info);
            _amp.Fault += new ItemDataEventHandler(_amp_Fault);
            _amp.Bug += new ItemDataEventHandler(_amp_Bug);
            _amp.SerialNum += new ItemDataEventHandler(_amp_SerialNum);
            _amp.FirmwareVer += new ItemDataEventHandler(_amp_FirmwareVer);
            _amp.Button += new ItemDataEventHandler(_amp_Button);
            _amp.List += new ItemDataEventHandler(_amp_List);
            _amp.Dropdown += new ItemDataEventHandler(_amp_Dropdown);
            _amp.Range += new ItemDataEventHandler(_amp_Range);
            _amp.Slider += new ItemDataEventHandler(_amp_Slider);
            _amp.Message += new ItemDataEventHandler(_amp_Message);
            _amp.Status += new ItemDataEventHandler(_amp_Status);
            _amp.Meter += new ItemDataEventHandler(_amp_Meter);

            // Amplifier: Connect
            if (_amp.ConnectAndWait(!useNetwork ? 15000 : 35000))
            {
                // Configure Server
                _ampServer = new AmpServer();
                // The limits come from the fields, which a host dialog may have just filled.
                _ampServer.MaxConnections = maxConnections;
                _ampServer.MaxConnectionTime = maxConnectionTime;

                // Connect the Amp to the Server
                _ampServer.AttachAmp(_amp);

                // Wire up client connected events
                _ampServer.UserIn += new UserInOutEventHandler(_ampServer_UserIn);
                // UserIn makes the amplifier resend its full state to a new client, and UserOut
                // may power the amplifier off when a client leaves.
                _ampServer.UserOut += new UserInOutEventHandler(_ampServer_UserOut);

                // Login Defaults
                if (user == null || user.Length == 0) user = "admin";
                if (pass == null || pass.Length == 0) pass = "admin";

                // Setup Login
                if (user.Length > 0 && pass.Length > 0)
                    _ampServer.SetLogin(user, pass);

                // Start Server
                _ampServer.Start(tcp);

                // Update Title Bar
                this.Text = "KPA1500 Remote by Dralarel® " + ((tcp == 0) ? ("(Local Connect)") : ("(Hosting Amplifier)"));
                
                // The start buttons stay disabled while a link is up;
                // toolStripButtonDisconnect_Click enables them again.
                toolStripDirectConnect.Enabled = false;
                toolStripButtonConnect.Enabled = false;
                toolStripButtonHost.Enabled = false;

            }
            else
            {
                // The failed link is disposed and set to null, so IsPowerOn and the input handlers
                // treat the window as having no link.
                _amp.Dispose();
                _amp = null;

                this.textBoxAmpFaults.Text = "Failed to Connect";
                Application.DoEvents();

                // A temporary TopMost form owns the error box so that it shows in front; the using
                // block disposes that form afterwards.
                using (Form topMostOwner = new Form() { TopMost = true })
                {
                    if (!useNetwork)
                        MessageBox.Show(topMostOwner, "Unable to connect to KPA1500 on " + com + " @ " + baud.ToString() + " baud." +
                            "\n\nKPA1500 Remote is not running.", "Communication Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show(topMostOwner, "Unable to connect to KPA1500 on " + host + " on Port " + port.ToString() + "." +
                            "\n\nKPA1500 Remote is not running.", "Communication Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                this.Text = "KPA1500 Remote by Dralarel® (Not Connected)";

                toolStripDirectConnect.Enabled = true;
                toolStripButtonConnect.Enabled = true;
                toolStripButtonHost.Enabled = true;

            }

        }

        #endregion AmpServer and Amp Initialization and Run

        #region Close and Save

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While in mini mode, closing the window returns it to normal mode and cancels the
            // close. Only a second close, from normal mode, or a shutdown or application exit
            // tears down the connections.
            if (e.CloseReason != CloseReason.FormOwnerClosing && e.CloseReason != CloseReason.WindowsShutDown && e.CloseReason != CloseReason.ApplicationExitCall && MiniShowing)
            {

                // The mini position is saved before the layout changes, so the next entry into
                // mini mode restores it.
                SaveMiniWindowPos();

                // Set Display Mode
                SetDisplayMode(MainForm.DisplayMode.Normal);
                SetWindowPos();
                // DoEvents lets the normal layout apply before the close is cancelled and the
                // window stays open.
                Application.DoEvents();

                MiniShowing = false;

                e.Cancel = true;

            }
            else
            {
                // Saves the normal window position before the links are closed.
                SaveWindowPos();

                this.Cursor = Cursors.WaitCursor;

           

                // Links close in the order client, server, amplifier, so the server stops before
                // the amplifier it shares closes.
                if (_ampClient != null)
                {
                    // the window is going, so the client's closing is not handled as a lost link
                    _ampClient.Disconnected -= new EventHandler(_ampClient_Disconnected);
                    _ampClient.Close();
                    _ampClient = null;
                }

                if (_ampServer != null)
                {
                    _ampServer.Stop();
                    _ampServer = null;
                }

                if (_amp != null)
                {
                    // The amplifier is closed only when its state object exists and reports a
                    // connection.
                    if (_amp.AmpState != null)
                        if (_amp.AmpState.isConnected) _amp.Close(true);

                    _amp = null;
                }

                this.Cursor = Cursors.Default;
            }
        }

        #endregion Close and Save

        #region Menu and Toolbar Click Events

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox.ShowDialog(this);
        }

        /// <summary>
        /// Refuses while any link exists, then asks for host, port and login. On OK it creates an
        /// AmpClient and attaches client-only handlers (Connected, Disconnected, Error,
        /// InvalidLogin) and the shared _amp_* data handlers, then connects.
        /// </summary>
        private void toolStripButtonConnect_Click(object sender, EventArgs e)
        {

            if (_ampClient != null)
            {
                MessageBox.Show(this, "Client already connected.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (_ampServer != null)
            {
                MessageBox.Show(this, "Server already running.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {

                ConnectDialog dlg = new ConnectDialog();

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;

                    _ampClient = new AmpClient();
                    _ampClient.Connected += new EventHandler(_ampClient_Connected);
                    _ampClient.Disconnected += new EventHandler(_ampClient_Disconnected);
                    _ampClient.Error += new ItemDataEventHandler(_ampClient_Error);
                    _ampClient.InvalidLogin += new ItemDataEventHandler(_ampClient_InvalidLogin);
                    _ampClient.Info += new ItemDataEventHandler(_amp_Info);
                    _ampClient.Fault += new ItemDataEventHandler(_amp_Fault);
                    _ampClient.Bug += new ItemDataEventHandler(_amp_Bug);
                    _ampClient.SerialNum += new ItemDataEventHandler(_amp_SerialNum);
                    _ampClient.FirmwareVer += new ItemDataEventHandler(_amp_FirmwareVer);
                    _ampClient.Button += new ItemDataEventHandler(_amp_Button);
                    _ampClient.List += new ItemDataEventHandler(_amp_List);
                    _ampClient.Dropdown += new ItemDataEventHandler(_amp_Dropdown);
                    _ampClient.Range += new ItemDataEventHandler(_amp_Range);
                    _ampClient.Slider += new ItemDataEventHandler(_amp_Slider);
                    _ampClient.Message += new ItemDataEventHandler(_amp_Message);
                    _ampClient.Status += new ItemDataEventHandler(_amp_Status);
                    _ampClient.Meter += new ItemDataEventHandler(_amp_Meter);

                    // On success the panel is enabled here at once, without waiting for the
                    // Connected event.
                    if (_ampClient.ConnectAndRun(dlg.Host, dlg.Port, 5))
                    {
                        SetEnabled(panelControls, true);

                        // The login is sent only when both user name and password are non-empty;
                        // otherwise none is set.
                        if (dlg.Username.Length > 0 && dlg.Password.Length > 0)
                            _ampClient.SetLogin(dlg.Username, dlg.Password);

                        this.Text = "KPA1500 Remote by Dralarel® " +
                            "(Connected to Server @ " + dlg.Host + ")";

                        toolStripDirectConnect.Enabled = false;
                        toolStripButtonConnect.Enabled = false;
                        toolStripButtonHost.Enabled = false;
                        this.Cursor = Cursors.Default;

                    }
                    else
                    {
                        // Reuses the disconnect routine to drop the half-built client and reset
                        // the display before the error box shows.
                        toolStripButtonDisconnect_Click(sender, e);
                        ShowErrorMessageBox("Connection Error",
                            "Unable to connect to remote server @ " + dlg.Host);

                        this.Text = "KPA1500 Remote by Dralarel® (Not Connected)";

                        toolStripDirectConnect.Enabled = true;
                        toolStripButtonConnect.Enabled = true;
                        toolStripButtonHost.Enabled = true;
                    }

                }
            }
        }

        /// <summary>
        /// Forwards to the local handler, so client and local links share the same teardown path.
        /// </summary>
        private void _ampClient_Disconnected(object sender, EventArgs e)
        {
            _amp_Disconnected(sender, e);
        }

        /// <summary>
        /// Forwards to the local handler, so a client connect enables the controls just as a local
        /// one does.
        /// </summary>
        private void _ampClient_Connected(object sender, EventArgs e)
        {
            _amp_Connected(sender, e);
        }

        /// <summary>
        /// ShowErrorMessageBox marshals itself to the UI thread, so these handlers work from any
        /// thread.
        /// </summary>
        private void _ampClient_Error(object sender, RCF.ItemDataEventArgs e)
        {
            ShowErrorMessageBox("Fatal Error", e.Data);
        }

        private void _ampClient_InvalidLogin(object sender, RCF.ItemDataEventArgs e)
        {
            ShowErrorMessageBox("Invalid Login", e.Data);
        }

        /// <summary>
        /// Refuses while any link exists. Otherwise the host dialog, built with true, supplies both
        /// the amplifier connection and the server settings. The limits and login are copied into
        /// the fields before StartServer, because StartServer reads them from there.
        /// </summary>
        private void toolStripButtonHost_Click(object sender, EventArgs e)
        {
            if (_ampClient != null)
            {
                MessageBox.Show(this, "Client already connected.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (_ampServer != null)
            {
                MessageBox.Show(this, "Server already running.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                HostDialog dlg1 = new HostDialog(true);

                if (dlg1.ShowDialog(this) == DialogResult.OK)
                {
                    maxConnections = dlg1.MaxConnections;
                    maxConnectionTime = dlg1.MaxConnectionTime;
                    user = dlg1.Username;
                    pass = dlg1.Password;

                    this.Cursor = Cursors.WaitCursor;

                    StartServer(dlg1.ComPort,
                        dlg1.BaudRate,
                        dlg1.ResponseTimeout,
                        dlg1.Port,
                        dlg1.UseNetwork,
                        dlg1.Host,
                        dlg1.IpPort);

                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Same path as hosting, but the dialog is built with false. The port it returns becomes
        /// the server's listen port, and a port of 0 gives the local-connection title.
        /// </summary>
        private void toolStripDirectConnect_Click(object sender, EventArgs e)
        {
            if (_ampClient != null)
            {
                MessageBox.Show(this, "Client already connected.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (_ampServer != null)
            {
                MessageBox.Show(this, "Amplifier already Conncected.",
                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                HostDialog dlg1 = new HostDialog(false);

                if (dlg1.ShowDialog(this) == DialogResult.OK)
                {
                    maxConnections = dlg1.MaxConnections;
                    maxConnectionTime = dlg1.MaxConnectionTime;
                    user = dlg1.Username;
                    pass = dlg1.Password;

                    this.Cursor = Cursors.WaitCursor;

                    // Display Connecting Message
                    textBoxAmpFaults.Text = "Connecting to Amp....";
                    Application.DoEvents();

                    StartServer(dlg1.ComPort,
                        dlg1.BaudRate,
                        dlg1.ResponseTimeout,
                        dlg1.Port,
                        dlg1.UseNetwork,
                        dlg1.Host,
                        dlg1.IpPort);

                    this.Cursor = Cursors.Default;
                }
            }
        }

        #endregion Menu and Toolbar Click Events

        #region AmpServer Event Notifications

        /// <summary>
        /// Runs when a client leaves. Once any client has logged in, it reads the
        /// DetectConnectionLoss setting, which defaults to true, and if that is set it sends PWR
        /// "0" to the amplifier. If the registry key does not exist, the whole step is skipped,
        /// whatever that default says.
        /// </summary>
        private void _ampServer_UserOut(object sender, UserInOutEventArgs e)
        {
            Console.WriteLine("UserOut");

            if (this.UserWasConnected)
            {
                Console.WriteLine("Number of Clients: " + this._ampServer.ClientCount.ToString());

                Microsoft.Win32.RegistryKey settings = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\KPA1500");

                if (settings != null)
                {
                    if (Convert.ToBoolean(settings.GetValue("DetectConnectionLoss", true)))
                        this._amp.SetButton("PWR", "0");

                    settings.Close();
                }
            }
        }

        /// <summary>
        /// Marking every state item dirty makes the amplifier state resend all values, so a client
        /// that just joined receives the full current display rather than only later changes.
        /// </summary>
        private void _ampServer_UserIn(object sender, UserInOutEventArgs e)
        {
            // Forces AmpState to send dirty Flag
            if (_amp != null)
                if (_amp.AmpState != null)
                {
                    _amp.AmpState.FlagAllDirty(true);
                    this.UserWasConnected = true;
                };
        }

        #endregion AmpServer Event Notifications

        #region Amp Event Notifications

        /// <summary>
        /// Dispatches on the meter name. Each case formats the label text and sets the bar through
        /// the marshalling helpers, which are needed because meter events may come from the link's
        /// thread. Names not listed are ignored.
        /// </summary>
        private void _amp_Meter(object sender, ItemDataEventArgs e)
        {
            switch (e.Item)
            {
                case "Current":
                    // "000" counts as no current: the label shows 0 and the bar drops to its
                    // minimum. Otherwise leading zeros are trimmed, so "045" shows "Current: 45 A"
                    // and the bar gets 45.
                    if (e.Data != "000")
                        try
                        {
                            string currentText = e.Data.TrimStart(new char[] { '0' }) + " A";
                            SetText(labelAmpCurrent, "Current: " + currentText);
                            SetValue(progressBarAmpCurrent, RCF.Numeric.ToInt(e.Data));
                        }
                        catch (Exception) { }
                    else
                    {
                        SetText(labelAmpCurrent, "Current: " + "0");
                        SetValue(progressBarAmpCurrent, progressBarAmpCurrent.Minimum);
                    }
                    break;

                case "Power":
                    // The mini vertical form gets the raw text before any formatting.
                    if (this.MiniVerticalShowing) _formMiniVertical.SetMeter(e.Item, e.Data);
                    if (e.Data != "000")
                    {
                        // The power text is shown as received, and SetValue clamps the bar to
                        // 0..2000, so "2100" draws a full bar.
                        SetText(labelAmpPower, "Power: " + e.Data + " W");
                        SetValue(progressBarAmpPower, RCF.Numeric.ToInt(e.Data));
                    }
                    else
                    {
                        SetText(labelAmpPower, "Power: 0 W");
                        SetValue(progressBarAmpPower, progressBarAmpPower.Minimum);
                    }
                    break;

                case "Temp":
                    if (this.MiniVerticalShowing) _formMiniVertical.SetMeter(e.Item, e.Data);
                    // Leading zeros are trimmed, so "085" shows "Temp: 85 C" and sets the bar to
                    // 85, which is past the warning level of 100 only when above it.
                    string tempText = e.Data.TrimStart(new char[] { '0' }) + " C";
                    SetText(labelAmpTemp, "Temp: " + tempText);
                    SetValue(progressBarAmpTemp, RCF.Numeric.ToInt(e.Data));
                    break;

                case "SWR":
                    try
                    {
                        // "0" shows NO RF; any other text is shown as a ratio, for example "1.5 :
                        // 1".
                        SetText(labelAmpSWR, "SWR: " + ((e.Data != "0") ? (e.Data + " : 1") : ("NO RF")));
                        // The ratio times ten, rounded, gives the bar units: "1.5" gives 15
                        // (warning) and "2.43" gives 24 (overload).
                        int val = (int)Math.Round(RCF.Numeric.ToDouble(e.Data) * 10.0, 0);
                        // A reading of exactly 1.0 is drawn as 3, not 10. The mini vertical form
                        // receives this adjusted integer, not the raw text.
                        if (val == 10)
                            val = 3;
                        SetValue(progressBarAmpSWR, val);
                        if (this.MiniVerticalShowing) _formMiniVertical.SetMeter(e.Item, val.ToString());

                    }
                    catch (Exception)
                    {
                        Console.WriteLine("Exception");
                    }
                    break;

                case "Voltage":
                    // The last digit is taken as tenths: "532" shows "53.2 V" and "5" becomes
                    // ".5", which the next line turns into "0.5 V". The bar gets the raw integer
                    // 532 on its 0..999 scale.
                    string voltageText = e.Data.Insert((e.Data.Length - 1), ".") + " V";
                    if (voltageText.StartsWith(".")) voltageText = "0" + voltageText;
                    SetText(labelAmpVoltage, "Voltage: " + voltageText);
                    SetValue(progressBarAmpVoltage, RCF.Numeric.ToInt(e.Data));
                    break;
            }
        }

        private void _amp_Status(object sender, ItemDataEventArgs e)
        {
        }

        private void _amp_Message(object sender, ItemDataEventArgs e)
        {
        }

        /// <summary>
        /// Fan Speed moves the track bar, whose range is 0..5, and updates the label, where 0 shows
        /// Auto. Setting Value in code does not raise Scroll, so this does not send the value back
        /// to the amplifier.
        /// </summary>
        private void _amp_Slider(object sender, ItemDataEventArgs e)
        {
            switch (e.Item)
            {
                case "PWR Meter Hold":
                    break;
                case "Fan Speed":
                    SetValue(trackBarAmpFanSpeed, RCF.Numeric.ToInt(e.Data));
                    if (RCF.Numeric.ToInt(e.Data) > 0)
                        SetText(labelAmpFanSpeed, "Min Fan: " + e.Data);
                    else
                        SetText(labelAmpFanSpeed, "Min Fan: Auto");
                    break;
            }
        }

        private void _amp_Range(object sender, ItemDataEventArgs e)
        {
        }
        /// <summary>
        /// Sets the band by its text. Because this assignment does raise SelectedIndexChanged, it
        /// sends a Band command when power is on. It must run on the UI thread.
        /// </summary>
        public void SetBandDropDown(string _item)
        {
            comboBoxAmpBand.SelectedItem = _item;
        }
        private void _amp_Dropdown(object sender, ItemDataEventArgs e)
        {

            switch (e.Item)
            {
                case "Band":
                    // Detaching the handler stops a band change reported by the amplifier from
                    // being sent back as a new Band command. SetIndex waits on Invoke, so the
                    // handler is attached again only after the change.
                    comboBoxAmpBand.SelectedIndexChanged -= this.comboBoxAmpBand_SelectedIndexChanged;
                    // Band text that is not in the list maps to index 0, the first band.
                    SetIndex(comboBoxAmpBand, GetIndexFromString(comboBoxAmpBand, e.Data));
                    comboBoxAmpBand.SelectedIndexChanged += this.comboBoxAmpBand_SelectedIndexChanged;

                    if(this.MiniVerticalShowing) _formMiniVertical.SetDropDown(e.Item, e.Data);

                   
                    break;
        
                default:
                    break;
            }
        }

        private void _amp_List(object sender, ItemDataEventArgs e)
        {
        }

        /// <summary>
        /// Dispatches on the button name. Each case sets one control from "0" or "1" and, where
        /// listed, forwards the item to the mini vertical form. Every item, including the
        /// status-text ones, ends with a colour refresh.
        /// </summary>
        private void _amp_Button(object sender, ItemDataEventArgs e)
        {

            switch (e.Item)
            {

                case "OPER":
                    // The square button's text names the action its next click takes: OPER "1"
                    // checks it and labels it Standby, and "0" labels it Operate.
                    SetChecked(radioButtonOperate, RCF.Numeric.ToBool(e.Data));
                    SetChecked(checkBoxAmpOperate, RCF.Numeric.ToBool(e.Data));
                    if (RCF.Numeric.ToBool(e.Data))
                    {
                        SetText(checkBoxAmpOperate, "Standby");

                    }
                    else
                    {
                        SetText(checkBoxAmpOperate, "Operate");
                    }
                    if (this.MiniVerticalShowing) _formMiniVertical.SetButton(e.Item, e.Data);
                    break;

                case "STBY":
                    SetChecked(radioButtonStandby, RCF.Numeric.ToBool(e.Data));
                    // STBY drives the same button inverted: STBY "1" unchecks it and labels it
                    // Operate.
                    SetChecked(checkBoxAmpOperate, !RCF.Numeric.ToBool(e.Data));
                    if (RCF.Numeric.ToBool(e.Data))
                        SetText(checkBoxAmpOperate, "Operate");
                    else
                        SetText(checkBoxAmpOperate, "Standby");
                    if (this.MiniVerticalShowing) _formMiniVertical.SetButton(e.Item, e.Data);
                    break;

                case "ANT1":
                    // Ant 1 and Ant 2 sit in separate panels, so they do not group as radio
                    // buttons; each follows only its own report.
                    SetChecked(radioButtonAnt1, RCF.Numeric.ToBool(e.Data));
                    if (this.MiniVerticalShowing) _formMiniVertical.SetButton(e.Item, e.Data);
                    break;

                case "ANT2":
                    SetChecked(radioButtonAnt2, RCF.Numeric.ToBool(e.Data));
                    if (this.MiniVerticalShowing) _formMiniVertical.SetButton(e.Item, e.Data);
                    break;

                case "TUNE":
                    SetChecked(checkBoxTune, RCF.Numeric.ToBool(e.Data));
                    if (this.MiniVerticalShowing) _formMiniVertical.SetButton(e.Item, e.Data);
                    break;

                case "BYP":
                    SetChecked(checkBoxATUByp, RCF.Numeric.ToBool(e.Data));
                    if (this.MiniVerticalShowing) _formMiniVertical.SetButton(e.Item, e.Data);
                    break;

                case "ATU":
                    SetChecked(checkBoxATU, RCF.Numeric.ToBool(e.Data));
                    if (this.MiniVerticalShowing) _formMiniVertical.SetButton(e.Item, e.Data);
                    break;

                case "PWR":
                    SetChecked(checkBoxPWR, RCF.Numeric.ToBool(e.Data));
                    if (this.MiniVerticalShowing) _formMiniVertical.SetButton(e.Item, e.Data);
                    break;
                    
                case "Banner":
                    // Spaces around the banner text are trimmed before it shows in the status
                    // strip.
                    SetText(statusStrip1, toolStripStatusLabelBanner, e.Data.Trim(new char[] { ' ' }));
                    break;

              

                case "MaxPower":
                    Console.WriteLine(e.Data);
                    SetText(statusStrip1, toolStripStatusLabelMaxPwr, e.Data);
                    break;

                case "AttReason":
                    // The attenuation reason goes both to the status strip and to the mini
                    // vertical form.
                    SetText(statusStrip1, toolStripStatusLabelAttReason, e.Data);
                    if (this.MiniVerticalShowing) _formMiniVertical.SetButton(e.Item, e.Data);
                    break;

                case "FANSPEED":
                    SetText(statusStrip1, toolStripStatusLabelFanSpeed, e.Data);
                    break;

                // CurrentATT is received but changes nothing.
                case "CurrentATT":
                    
                    break;

            }

            SetRadioButtonColors();

        }

        private void _amp_FirmwareVer(object sender, ItemDataEventArgs e)
        {
        }

        private void _amp_SerialNum(object sender, ItemDataEventArgs e)
        {
        }

        private void _amp_Bug(object sender, ItemDataEventArgs e)
        {
        }

        /// <summary>
        /// Sorts the fault text by substring, tested in the order written, and the first match
        /// wins: "AMP ON" gives green, power-off, tuning or "Need" messages give salmon, "hard"
        /// gives red and "soft" gives yellow. Text matching none of these keeps the current colour
        /// and FaultType. The text itself is always shown.
        /// </summary>
        private void _amp_Fault(object sender, ItemDataEventArgs e)
        {

            // The null-conditional call lets faults that arrive before the mini vertical form
            // exists be skipped for that form.
            if (this.MiniVerticalShowing) _formMiniVertical?.SetFault(sender, e);

            if (e.Data.Contains("AMP ON"))
            {
                SetBgColor(textBoxAmpFaults, Color.LightGreen);
                // FaultType "None" stops the blink timer from changing the colour just set.
                FaultType = "None";
            }
            else if (e.Data.Contains("AMP OFF") || e.Data.Contains("Tuning") || e.Data.Contains("Need"))
            {
                SetBgColor(textBoxAmpFaults, Color.LightSalmon);
                FaultType = "None";
            }
            else if (e.Data.Contains("hard"))
            {
                SetBgColor(textBoxAmpFaults, Color.Red);
                FaultType = "Hard";
            }

            else if (e.Data.Contains("soft"))
            {
                SetBgColor(textBoxAmpFaults, Color.Yellow);
                FaultType = "Soft";
            }


            // The "hard" and "soft" markers are removed wherever they appear, so only the message
            // is shown.
            SetText(textBoxAmpFaults, e.Data.Replace("hard", "").Replace("soft", ""));

        }

        /// <summary>
        /// Runs on the UI thread every 500 ms, so it sets BackColor directly. For a hard or soft
        /// fault it flips between the fault colour and the system control colour; with "None" it
        /// leaves the colour that _amp_Fault set.
        /// </summary>
        private void timerBlinkFault_Tick(object sender, EventArgs e)
        {
            if (FaultType == "Hard")
                if (textBoxAmpFaults.BackColor == Color.Red) textBoxAmpFaults.BackColor = SystemColors.Control;
                else textBoxAmpFaults.BackColor = Color.Red;

            else if (FaultType == "Soft")
                if (textBoxAmpFaults.BackColor == Color.Yellow) textBoxAmpFaults.BackColor = SystemColors.Control;
                else textBoxAmpFaults.BackColor = Color.Yellow;
        }

        private void _amp_Info(object sender, ItemDataEventArgs e)
        {
        }

        /// <summary>
        /// BeginInvoke queues the call and returns at once. The teardown then runs on the UI thread
        /// through the disconnect routine, the same one the toolbar button uses.
        /// </summary>
        private void _amp_Disconnected(object sender, EventArgs e)
        {
            // the link's own thread is not held while the window tears it down
            if (this.InvokeRequired)
                this.BeginInvoke(new ObjectEventArgsParameterDelegate(_amp_Disconnected), new object[] { sender, e });
            else
                toolStripButtonDisconnect_Click(sender, e);
        }

        /// <summary>
        /// SetEnabled marshals the change, so this works from the link's thread.
        /// </summary>
        private void _amp_Connected(object sender, EventArgs e)
        {
            SetEnabled(panelControls, true);
        }

        #endregion Amp Event Notifications

        #region Thread Safe Display Mutators

        /// <summary>
        /// Each delegate below matches one helper's signature, so the helper can call itself again
        /// on the UI thread with the same arguments.
        /// </summary>
        private delegate void ObjectEventArgsParameterDelegate(object obj, EventArgs e);

        private delegate void StringParameterDelegate(string obj);

        private delegate void StringStringParameterDelegate(string obj, string data);

        /// <summary>
        /// Invoke waits until the modal box is closed, so a non-UI caller is blocked for that whole
        /// time.
        /// </summary>
        private void ShowErrorMessageBox(string title, string message)
        {
            if (this.InvokeRequired)
                this.Invoke(new StringStringParameterDelegate(ShowErrorMessageBox), new object[] { title, message });
            else
                MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private delegate void PanelBoolParameterDelegate(Panel obj, bool data);

        /// <summary>
        /// Every helper below follows one pattern. If the control belongs to another thread, Invoke
        /// runs the same method on the UI thread and waits for it. That second call finds
        /// InvokeRequired false and sets the property.
        /// </summary>
        private void SetEnabled(Panel _obj, bool data)
        {
            if (_obj.InvokeRequired)
            {
                _obj.Invoke(new PanelBoolParameterDelegate(SetEnabled), new object[] { _obj, data });
            }
            else
            {
                _obj.Enabled = data;
            }
        }

        private delegate void TextBoxStringParameterDelegate(TextBox obj, string data);

        private void AppendText(TextBox _obj, string data)
        {
            if (_obj.InvokeRequired)
            {
                _obj.Invoke(new TextBoxStringParameterDelegate(AppendText), new object[] { _obj, data });
            }
            else
            {
                // A line break is added when missing, so "abc" is appended as "abc" followed by a
                // newline; then the box scrolls to the end.
                if (!data.EndsWith(System.Environment.NewLine))
                    data += Environment.NewLine;
                _obj.AppendText(data);
                ScrollToEnd(_obj);
            }
        }

        private delegate void LabelStringParameterDelegate(Label obj, string data);

        private void SetText(Label _obj, string data)
        {
            if (_obj.InvokeRequired)
            {
                _obj.Invoke(new LabelStringParameterDelegate(SetText), new object[] { _obj, data });
            }
            else
            {
                _obj.Text = data;
            }
        }

        private delegate void FormTitleBarParameterDelegate(Form obj, string data);
        /// <summary>
        /// Sets a form's title from any thread.
        /// </summary>
        private void SetText(Form _obj, string data)
            
        {
            if (_obj.InvokeRequired)
            {
                _obj.Invoke(new FormTitleBarParameterDelegate(SetText), new object[] { _obj, data });
            }
            else
            {
                _obj.Text = data;
            }
        }

        private void SetText(TextBox _obj, string data)
        {
            if (_obj.InvokeRequired)
            {
                _obj.Invoke(new TextBoxStringParameterDelegate(SetText), new object[] { _obj, data });
            }
            else
            {
                _obj.Text = data;
            }
        }

        private delegate void CheckBoxStringParameterDelegate(CheckBox obj, string data);

        private void SetText(CheckBox _obj, string data)
        {
            if (_obj.InvokeRequired)
            {
                _obj.Invoke(new CheckBoxStringParameterDelegate(SetText), new object[] { _obj, data });
            }
            else
            {
                _obj.Text = data;
            }
        }

        private delegate void StatusStripParameterDelegateLabel(StatusStrip obj, ToolStripLabel obj1, string data);
        /// <summary>
        /// A ToolStripLabel is not a Control and has no InvokeRequired or Invoke, so its
        /// StatusStrip is tested and used to marshal instead.
        /// </summary>
        private void SetText(StatusStrip _obj, ToolStripLabel _obj1 ,string data)
        {
            if (_obj.InvokeRequired)
            {
                _obj.Invoke(new StatusStripParameterDelegateLabel(SetText), new object[] { _obj,_obj1, data });
            }
            else
            {
                _obj1.Text = data;
            }
        }

        private delegate void StatusStripParameterDelegateLabelBackColor(StatusStrip obj, ToolStripLabel obj1, Color data);
        /// <summary>
        /// Same marshalling through the owning strip as the label-text helper above.
        /// </summary>
        private void SetBackColor(StatusStrip _obj, ToolStripLabel _obj1, Color data)
        {
            if (_obj.InvokeRequired)
            {
                _obj.Invoke(new StatusStripParameterDelegateLabelBackColor(SetBackColor), new object[] { _obj, _obj1, data });
            }
            else
            {
                _obj1.BackColor = data;
            }
        }

        private delegate void ProgressBarColorColorParameterDelegate(ProgressBar obj, Color back, Color fore);
        /// <summary>
        /// Called from the constructor on the UI thread, where it sets both colours directly.
        /// </summary>
        private void SetColor(ProgressBar _obj, Color back, Color fore)
        {
            if (_obj.InvokeRequired)
            {
                _obj.Invoke(new ProgressBarColorColorParameterDelegate(SetColor), new object[] { _obj, back, fore });
            }
            else
            {
                _obj.BackColor = back;
                _obj.ForeColor = fore;
            }
        }

        private delegate void TextBoxColorParameterDelegate(TextBox obj, Color data);
        private void SetBgColor(TextBox _obj, Color data)
        {
            if (_obj.InvokeRequired)
            {
                _obj.Invoke(new TextBoxColorParameterDelegate(SetBgColor), new object[] { _obj, data });
            }
            else
            {
                _obj.BackColor = data;
            }
        }

        private delegate void TextBoxParameterDelegate(TextBox obj);

        private void ScrollToEnd(TextBox _box)
        {
            if (_box.InvokeRequired)
            {
                _box.Invoke(new TextBoxParameterDelegate(ScrollToEnd), new object[] { _box });
            }
            else
            {
                // Putting the caret at the end of the text and calling ScrollToCaret brings the
                // last line into view.
                _box.SelectionStart = _box.Text.Length;
                _box.ScrollToCaret();
            }
        }

        /// <summary>
        /// Compares each item's text with data in list order and returns the first match's
        /// position, so "20m" gives 5. Text not found returns 0, which is the same result as a
        /// match on the first item.
        /// </summary>
        private int GetIndexFromString(ComboBox _obj, string data)
        {
            int i = 0;
            foreach (object item in _obj.Items)
            {
                if (item.ToString() == data) return i;
                i++;
            }
            return 0;
        }
        /// <summary>
        /// Same search over tab titles, with the same fallback of 0 when nothing matches.
        /// </summary>
        private int GetIndexFromString(TabControl _obj, string data)
        {
            int i = 0;
            foreach (TabPage tab in _obj.TabPages)
            {
                if (tab.Text == data) return i;
                i++;
            }
            return 0;
        }

        private delegate void ComboBoxIntParameterDelegate(ComboBox obj, int data);

        private void SetIndex(ComboBox _obj, int data)
        {
            if (_obj.InvokeRequired)
            {
                _obj.Invoke(new ComboBoxIntParameterDelegate(SetIndex), new object[] { _obj, data });
            }
            else
            {
                // Nothing happens on an empty list or an index at or past the end.
                if (_obj.Items.Count > 0 && data < _obj.Items.Count)
                    _obj.SelectedIndex = data;
            }
        }

        private delegate void TabControlIntParameterDelegate(TabControl obj, int data);

        private void SetIndex(TabControl _obj, int data)
        {
            if (_obj.InvokeRequired)
            {
                _obj.Invoke(new TabControlIntParameterDelegate(SetIndex), new object[] { _obj, data });
            }
            else
            {

                _obj.SelectedIndex = data;
            }
        }

        private delegate void RadioButtonBoolParameterDelegate(RadioButton obj, bool data);
        private void SetChecked(RadioButton _obj, bool data)
        {
            if (_obj.InvokeRequired)
            {
                _obj.Invoke(new RadioButtonBoolParameterDelegate(SetChecked), new object[] { _obj, data });
            }
            else
            {
                
                // Setting Checked raises CheckedChanged but not Click. The input handlers are
                // attached to Click, so an update from the amplifier does not send a command back.
                _obj.Checked = data;

            }
        }

        private delegate void CheckBoxBoolParameterDelegate(CheckBox obj, bool data);
        private void SetChecked(CheckBox _obj, bool data)
        {
            if (_obj.InvokeRequired)
            {
                _obj.Invoke(new CheckBoxBoolParameterDelegate(SetChecked), new object[] { _obj, data });
            }
            else
            {
                // As with radio buttons, setting Checked here does not raise Click, so nothing is
                // sent.
                _obj.Checked = data;

                // After any check box changes, the operate button's text colour is recomputed from
                // its own state: dark green when checked and dark red when not.
                checkBoxAmpOperate.ForeColor = (checkBoxAmpOperate.Checked) ? Color.DarkGreen : Color.DarkRed;


            }
        }

        private delegate void ProgressBarIntParameterDelegate(ProgressBar obj, int data);

        private void SetValue(ProgressBar _obj, int data)
        {

            if (_obj.InvokeRequired)
            {

                _obj.Invoke(new ProgressBarIntParameterDelegate(SetValue), new object[] { _obj, data });

            }
            else
            {
                // Values outside the bar's range are pinned to the nearest end: 2100 on the power
                // bar becomes 2000, and a negative value becomes the minimum.
                if (data < _obj.Minimum)
                {
                    _obj.Value = _obj.Minimum;
                }
                else if (data > _obj.Maximum)
                {
                    _obj.Value = _obj.Maximum;
                }
                else
                {
                    _obj.Value = data;
                }
            }
        }

        private delegate void TrackBarIntParameterDelegate(TrackBar obj, int data);

        private void SetValue(TrackBar _obj, int data)
        {

            if (_obj.InvokeRequired)
            {
                _obj.Invoke(new TrackBarIntParameterDelegate(SetValue), new object[] { _obj, data });
          
            }
            else
            {
  
                // The value must lie in the track bar's range, 0..5 here, because TrackBar.Value
                // throws ArgumentOutOfRangeException for anything outside it.
                _obj.Value = data;
  
            }
        }

        private delegate void NumericUpDownIntParameterDelegate(NumericUpDown obj, int data);

        private void SetValue(NumericUpDown _obj, int data)
        {

            if (_obj.InvokeRequired)
            {
                _obj.Invoke(new NumericUpDownIntParameterDelegate(SetValue), new object[] { _obj, data });

            }
            else
            {

                _obj.Value = data;

            }
        }

        #endregion Thread Safe Display Mutators


        #region User Input


        
        /// <summary>
        /// For a local link, this is true only when the amplifier state exists and its PWR button
        /// reads "1". For a client link, it is true while the client's socket is connected. With no
        /// link it is false. Most input handlers send only while this is true.
        /// </summary>
        private bool IsPowerOn
        {

            get
            {
                if (_amp != null)

                    return (_amp.AmpState != null) ? (_amp.AmpState.button["PWR"] == "1") : false;

                else if (_ampClient != null)

                    return _ampClient.Client.Connected;

                else return false;
            }
        }
        
        /// <summary>
        /// Sends the track bar position as text, for example 3 as "3". Nothing is sent when
        /// IsPowerOn is false.
        /// </summary>
        private void trackBarAmpFanSpeed_Scroll(object sender, EventArgs e)
        {
            if (IsPowerOn)
            {
          
                if (_amp != null)
                {
                    _amp.SetSlider("Fan Speed", trackBarAmpFanSpeed.Value.ToString());
                }
                else if (_ampClient != null)
                {
                    _ampClient.SetSlider("Fan Speed", trackBarAmpFanSpeed.Value.ToString());
                }

            }
         
        }

        /// <summary>
        /// SelectedItem is null when nothing is selected, and then nothing is sent. Otherwise the
        /// band text, such as "40m", goes out.
        /// </summary>
        private void comboBoxAmpBand_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxAmpBand.SelectedItem != null)
            {
                if (IsPowerOn)
                {

                    if (_amp != null)
                    {
                        _amp.SetDropdown("Band", comboBoxAmpBand.SelectedItem.ToString());
                    }
                    else if (_ampClient != null)
                    {
                        _ampClient.SetDropdown("Band", comboBoxAmpBand.SelectedItem.ToString());
                    }

                }
            }
        }

        
        /// <summary>
        /// This button has AutoCheck off, so a click does not change Checked. It sends OPER as the
        /// inverse of the Operate radio: "0" while operating and "1" while in standby. The display
        /// changes only when the amplifier reports back.
        /// </summary>
        private void checkBoxAmpOperate_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is CheckBox && !_ignoreGuiEvents)
            {
                if (IsPowerOn)
                {

                    if (_amp != null)
                    {
                        _amp.SetButton("OPER", RCF.Numeric.FromBool(!radioButtonOperate.Checked));
                    }
                    else if (_ampClient != null)
                    {
                        _ampClient.SetButton("OPER", RCF.Numeric.FromBool(!radioButtonOperate.Checked));
                    }

                }
            }
        }
        
        /// <summary>
        /// This handler is not gated by IsPowerOn, because it must be able to turn a powered-off
        /// amplifier on. AutoCheck is off, so it sends the inverse of the shown state; the box
        /// itself changes only when the amplifier reports PWR.
        /// </summary>
        public void checkBoxPWR_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is CheckBox && !_ignoreGuiEvents)
            {
                if (_amp != null)
                {
                    _amp.SetButton("PWR", RCF.Numeric.FromBool(!checkBoxPWR.Checked));
                }
                else if (_ampClient != null)
                {
                    _ampClient.SetButton("PWR", RCF.Numeric.FromBool(!checkBoxPWR.Checked));
                }
                SetRadioButtonColors();
            }
        }

        public void radioButtonOperate_Clicked(object sender, EventArgs e)
        {
            if (sender is RadioButton && !_ignoreGuiEvents)
            {
                if (IsPowerOn)
                {

                    if (_amp != null)
                    {
                        // The value sent is whether standby is shown: "1" from standby, and "0" if
                        // Operate is clicked while already operating.
                        _amp.SetButton("OPER", RCF.Numeric.FromBool(radioButtonStandby.Checked));
                    }
                    else if (_ampClient != null)
                    {
                        _ampClient.SetButton("OPER", RCF.Numeric.FromBool(radioButtonStandby.Checked));
                    }
                }
                else
                {
                    // With power off, the display is forced back to standby, since AutoCheck is
                    // off and the amplifier will not report.
                    radioButtonStandby.Checked = true;
                    radioButtonOperate.Checked = false;
                }
                SetRadioButtonColors();
            }
        }

        /// <summary>
        /// Sends ANT1 as the inverse of the radio's Checked value at the moment Click fires. With
        /// power off, the radio is cleared instead.
        /// </summary>
        public void radioButtonAnt1_Click(object sender, EventArgs e)
        {
            if (sender is RadioButton && !_ignoreGuiEvents)
            {
                if (IsPowerOn)
                {

                    if (_amp != null)
                    {
                        _amp.SetButton("ANT1", RCF.Numeric.FromBool(!radioButtonAnt1.Checked));
                    }
                    else if (_ampClient != null)
                    {
                        _ampClient.SetButton("ANT1", RCF.Numeric.FromBool(!radioButtonAnt1.Checked));
                    }
                }
                else { radioButtonAnt1.Checked = false; }

                SetRadioButtonColors();
            }
        }
        /// <summary>
        /// Same rule as Ant 1, applied to ANT2.
        /// </summary>
        public void radioButtonAnt2_Click(object sender, EventArgs e)
        {
            if (sender is RadioButton && !_ignoreGuiEvents)
            {
                if (IsPowerOn)
                {
                    if (_amp != null)
                    {
                        _amp.SetButton("ANT2", RCF.Numeric.FromBool(!radioButtonAnt2.Checked));
                    }
                    else if (_ampClient != null)
                    {
                        _ampClient.SetButton("ANT2", RCF.Numeric.FromBool(!radioButtonAnt2.Checked));
                    }
                }
                else { radioButtonAnt2.Checked = false; }

                SetRadioButtonColors();
            }
        }

        private void radioButtonBYP_Click(object sender, EventArgs e)
        {
            if (sender is RadioButton && !_ignoreGuiEvents)
            {
                if (IsPowerOn)
                {

                    if (_amp != null)
                    {
                        _amp.SetButton("BYP", RCF.Numeric.FromBool(checkBoxATUByp.Checked));
                    }
                    else if (_ampClient != null)
                    {
                        _ampClient.SetButton("BYP", RCF.Numeric.FromBool(checkBoxATUByp.Checked));
                    }
                }
                else { checkBoxATUByp.Checked = false; }

                SetRadioButtonColors();
            }
        }

        /// <summary>
        /// Attaches the Click handler to CheckedChanged for one programmatic change, so the new
        /// state goes through the same send path as a user click. CheckedChanged fires only when
        /// the value differs, so SetTune(true) on a box that is already checked sends nothing.
        /// Detaching afterwards keeps a user click from sending twice, once for Click and once for
        /// CheckedChanged.
        /// </summary>
        public void SetTune(bool _checked)
        {
            checkBoxTune.CheckedChanged += checkBoxTune_Clicked;
            checkBoxTune.Checked = _checked;
            checkBoxTune.CheckedChanged -= checkBoxTune_Clicked;
        }
        private void checkBoxTune_Clicked(object sender, EventArgs e)
        {
            if (sender is CheckBox && !_ignoreGuiEvents)
            {
                if (IsPowerOn)
                {
                    if (_amp != null)
                    {
                        // AutoCheck is left on for this box, so Checked already holds the new
                        // state when Click fires, and it is sent as is. The operate buttons have
                        // AutoCheck off and send the inverse of the operate state instead.
                        _amp.SetButton("TUNE", RCF.Numeric.FromBool(checkBoxTune.Checked));
                    }
                    else if (_ampClient != null)
                    {
                        _ampClient.SetButton("TUNE", RCF.Numeric.FromBool(checkBoxTune.Checked));
                    }

                }
                SetRadioButtonColors();
            }
        }

        /// <summary>
        /// Same one-shot attach and detach as SetTune, for the ATU IN box.
        /// </summary>
        public void SetAtu(bool _checked)
        {
            checkBoxATU.CheckedChanged += checkBoxATU_Clicked;
            checkBoxATU.Checked = _checked;
            checkBoxATU.CheckedChanged -= checkBoxATU_Clicked;
        }
        /// <summary>
        /// AutoCheck is on for this box, so Checked already holds the new state and is sent as it
        /// is.
        /// </summary>
        private void checkBoxATU_Clicked(object sender, EventArgs e)
        {
            if (sender is CheckBox && !_ignoreGuiEvents)
            {
                if (IsPowerOn)
                {

                    if (_amp != null)
                    {
                        _amp.SetButton("ATU", RCF.Numeric.FromBool(checkBoxATU.Checked));
                    }
                    else if (_ampClient != null)
                    {
                        _ampClient.SetButton("ATU", RCF.Numeric.FromBool(checkBoxATU.Checked));
                    }
                }
                SetRadioButtonColors();
            }
        }

        /// <summary>
        /// Same one-shot attach and detach as SetTune, for the bypass box.
        /// </summary>
        public void SetBYP(bool _checked)
        {
            checkBoxATUByp.CheckedChanged += checkBoxATUByp_Clicked;
            checkBoxATUByp.Checked = _checked;
            checkBoxATUByp.CheckedChanged -= checkBoxATUByp_Clicked;
        }
        /// <summary>
        /// Sends the new bypass state, already in Checked because AutoCheck is on.
        /// </summary>
        private void checkBoxATUByp_Clicked(object sender, EventArgs e)
        {
            if (sender is CheckBox && !_ignoreGuiEvents)
            {
                if (IsPowerOn)
                {

                    if (_amp != null)
                    {
                        _amp.SetButton("BYP", RCF.Numeric.FromBool(checkBoxATUByp.Checked));
                    }
                    else if (_ampClient != null)
                    {
                        _ampClient.SetButton("BYP", RCF.Numeric.FromBool(checkBoxATUByp.Checked));
                    }
                }
                SetRadioButtonColors();
            }
        }

        private delegate void FuncParameterDelegate();

        /// <summary>
        /// Recolours and re-fonts the operate, standby, tune and power controls from their Checked
        /// state. The two fonts are shared fields, so no new Font is created on each update. It
        /// marshals through the Operate radio when called off the UI thread.
        /// </summary>
        private void SetRadioButtonColors()
        {
            if (this.radioButtonOperate.InvokeRequired)
            {
                this.radioButtonOperate.Invoke(new FuncParameterDelegate(SetRadioButtonColors));
            }
            else
            {
                this.radioButtonOperate.ForeColor = (this.radioButtonOperate.Checked) ? Color.DarkGreen : Color.Black;
                this.radioButtonStandby.ForeColor = (this.radioButtonStandby.Checked) ? Color.DarkRed : Color.Black;
                this.checkBoxTune.ForeColor = (this.checkBoxTune.Checked) ? Color.Green : Color.Black;
                this.checkBoxPWR.ForeColor = (this.checkBoxPWR.Checked) ? Color.Green : Color.Black;

                this.radioButtonOperate.Font = (this.radioButtonOperate.Checked) ?
                    _checkedFont :
                    _uncheckedFont;

                this.radioButtonStandby.Font = (this.radioButtonStandby.Checked) ?
                    _checkedFont :
                    _uncheckedFont;

                this.checkBoxTune.Font = (checkBoxTune.Checked) ?
                    _checkedFont :
                    _uncheckedFont;

            }
        }


        /// <summary>
        /// Sends STBY as whether Operate is shown: "1" from operate and "0" if clicked while
        /// already in standby. With power off, the display is reset to standby.
        /// </summary>
        public void radioButtonStandby_Clicked(object sender, EventArgs e)
        {
            if (sender is RadioButton && !_ignoreGuiEvents)
            {
                if (IsPowerOn)
                {

                    if (_amp != null)
                    {
                        _amp.SetButton("STBY", RCF.Numeric.FromBool(radioButtonOperate.Checked));
                    }
                    else if (_ampClient != null)
                    {
                        _ampClient.SetButton("STBY", RCF.Numeric.FromBool(radioButtonOperate.Checked));
                    }

                }
                else
                {
                    radioButtonOperate.Checked = false;
                    radioButtonStandby.Checked = true;
                }
            }
        }

        /// <summary>
        /// Sends CLEAR "1", only while IsPowerOn holds.
        /// </summary>
        public void buttonAmpClearFaults_Click(object sender, EventArgs e)
        {
            if (sender is Button && !_ignoreGuiEvents)
            {
                if (IsPowerOn)
                {

                    if (_amp != null)
                    {
                        _amp.SetButton("CLEAR", "1");
                    }
                    else if (_ampClient != null)
                    {
                        _ampClient.SetButton("CLEAR", "1");
                    }

                }
            }
        }

        #endregion User Input

        #region Client and Server Disconnect

        /// <summary>
        /// Tears down whatever links exist, in the order client, server, amplifier. Each field is
        /// set to null, so IsPowerOn turns false and the input handlers go quiet. The display is
        /// then reset and the start buttons are enabled again. The toolbar, a failed client connect
        /// and _amp_Disconnected all end here, and all of them on the UI thread.
        /// </summary>
        private void toolStripButtonDisconnect_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            if (_ampClient != null)
            {
                // The client is closed before it is stopped.
                _ampClient.Close();
                _ampClient.Stop();
                _ampClient = null;
            }
            
            if (_ampServer != null)
            {
                _ampServer.Stop();
                _ampServer = null;
            }

            if (_amp != null)
            {
                _amp.Close(true);
                _amp = null;
            }

            // ClearGUI runs after every link is null, so the control changes it makes send
            // nothing.
            ClearGUI();

            this.Text = "KPA1500 Remote by Dralarel® (Not Connected)";

            this.Cursor = Cursors.Default;

            toolStripDirectConnect.Enabled = true;
            toolStripButtonConnect.Enabled = true;
            toolStripButtonHost.Enabled = true;
        }


        /// <summary>
        /// Resets every control to the disconnected look and disables the panel. It runs on the UI
        /// thread, marshalling itself when needed.
        /// </summary>
        private void ClearGUI()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new FuncParameterDelegate(ClearGUI));
            }
            else
            {
    
                radioButtonOperate.Checked = false;
                radioButtonStandby.Checked = true;
                // Selecting index 0 raises SelectedIndexChanged, but IsPowerOn is false by now, so
                // no Band command is sent.
                comboBoxAmpBand.SelectedIndex = 0;
                checkBoxPWR.Checked = false;
                checkBoxAmpOperate.Checked = false;
                progressBarAmpPower.Value = progressBarAmpPower.Minimum;
                progressBarAmpSWR.Value = progressBarAmpSWR.Minimum;
                progressBarAmpCurrent.Value = progressBarAmpCurrent.Minimum;
                progressBarAmpTemp.Value = progressBarAmpTemp.Minimum;
                progressBarAmpVoltage.Value = progressBarAmpVoltage.Minimum;

                SetText(textBoxAmpFaults, "Disconnected");
                SetBgColor(textBoxAmpFaults, Color.LightSalmon);

                // The mini vertical form gets a fault with an empty item and "Disconnected", so
                // both windows show the same state.
                ItemDataEventArgs e1 = new ItemDataEventArgs("", "Disconnected");

                _formMiniVertical.SetFault(new object(), e1);
                panelControls.Enabled = false;
              


            }
        }
 
        #endregion Client and Server Disconnect

        #region Display Setup

        /// <summary>
        /// Toggles between the normal and mini horizontal layouts. It first makes the window
        /// topmost and brings it forward. It then hides the window while the layout changes, saves
        /// the position of the layout being left, applies the new mode and lets layout run. Finally
        /// it restores the saved position of the new layout and shows the window. MiniShowing flips
        /// only at the end.
        /// </summary>
        private void toolStripButtonMiniMode_Click(object sender, EventArgs e)
        {
            TopMost = true;
            this.BringToFront();
            if (!MiniShowing)
            {
                this.Visible = false;

                SaveWindowPos();

                // Set Display Mode
                SetDisplayMode(MainForm.DisplayMode.Mini);
                Application.DoEvents();

                SetMiniWindowPos();

                this.Visible = true;

                MiniShowing = true;
            }
            else
            {
                this.Visible = false;

                SaveMiniWindowPos();

                // Set Display Mode
                SetDisplayMode(MainForm.DisplayMode.Normal);
                Application.DoEvents();

                SetWindowPos();


                this.Visible = true;

                MiniShowing = false;
            }

        }
        /// <summary>
        /// Rebuilds the layout for the given mode with layout suspended and _ignoreGuiEvents set,
        /// so no command is sent while controls change. Normal and Mini also reload the topmost
        /// choice saved for that layout, each from its own registry value. The guard is cleared
        /// only after ResumeLayout.
        /// </summary>
        public void SetDisplayMode(MainForm.DisplayMode mode)
        {
            _ignoreGuiEvents = true;
            this.SuspendLayout();
            this._dispMode = mode;

            switch (mode)
            {
                case MainForm.DisplayMode.Normal:
                    this.Padding = new Padding(0, 0, 0, 0);
                    this.toolStrip.Dock = DockStyle.Top;
                    this.toolStrip.Visible = true;
                    this.toolStripDirectConnect.Visible = true;
                    this.toolStripButtonConnect.Visible = true;
                    this.toolStripButtonHost.Visible = true;
                    this.toolStripButtonDisconnect.Visible = true;
                    this.toolStripButtonMiniVertical.Visible = true;
                    this.toolStripButtonAbout.Visible = true;
                    this.toolStripSeparator1.Visible = true;
                    this.toolStripSeparator2.Visible = true;

                    this.toolStripButtonMiniMode.Visible = true;

                    this.panelCURR.Visible = true;
                    this.panelVOLT.Visible = true;
                    this.panelTEMP.Visible = true;
                    this.panelFAN.Visible = true;
                    this.labelBand.Visible = true;
                    this.panelSWR.Padding = new Padding(0, 5, 0, 5);
                    this.panelBUTTON.Padding = new Padding(0, 0, 0, 0);
                    this.panelPWR.Padding = new Padding(0, 5, 0, 0);
                    this.textBoxAmpFaults.Font = new Font(System.Drawing.FontFamily.GenericSansSerif, 16, FontStyle.Bold);

                    this.panelOP.Dock = DockStyle.Left;
                    this.panelOP.Padding = new Padding(8, 0, 0, 0);
                    // Docked controls are laid out from the back of the z-order to the front, so
                    // BringToFront and SendToBack calls here set the order of the docked controls.
                    panelOP.BringToFront();

                    this.labelBand.BringToFront();
                    this.comboBoxAmpBand.BringToFront();
                    this.comboBoxAmpBand.Font = new Font(System.Drawing.FontFamily.GenericSansSerif, 12, FontStyle.Regular);

                    this.radioButtonOperate.Dock = DockStyle.Left;
                    this.radioButtonStandby.Dock = DockStyle.Left;
                    this.checkBoxAmpOperate.Visible = true;
                    // Sending the operate button to the back, and then the power button, leaves
                    // power at the very back. With left docking this puts power furthest left and
                    // operate next to it.
                    this.checkBoxAmpOperate.SendToBack();

                    this.checkBoxPWR.Visible = true;
                    this.checkBoxPWR.SendToBack();
 
                    this.checkBoxPWR.Dock = DockStyle.Left;

                    this.panelBUTTON.AutoSize = true;
                    this.panelBUTTON.Padding = new Padding(0, 0, 0, 0);
                    this.panelBUTTON.Dock = DockStyle.Top;
                    this.panelTUNER.Dock = DockStyle.Top;
                    this.panelFaults.Dock = DockStyle.Top;
                    this.panelFaults.Padding = new Padding(0, 0, 0, 3);
                    this.MinimumSize = new Size(570, 380);
                    this.MaximumSize = new Size(2048, 380);
                    // The requested height of 500 is limited by the 380 maximum set just above, so
                    // the window ends 380 tall.
                    this.Height = 500;
                    this.FormBorderStyle = FormBorderStyle.Sizable;
                    this.ControlBox = true;
                    this.Icon = KPA1500_Remote.Properties.Resources.DralarelIcon;
                    this.statusStrip1.Visible = true;
                    this.statusStrip1.Dock = DockStyle.Bottom;

                    Microsoft.Win32.RegistryKey regKey3;
                    regKey3 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\KPA1500");
                    // The normal layout's topmost setting defaults to true when nothing is stored,
                    // and the On Top box mirrors it.
                    TopMost = Convert.ToBoolean(regKey3.GetValue("TopMostMain", "True"));
                    checkBoxOnTop.Checked = TopMost;
                    regKey3.Close();

                    break;

                case MainForm.DisplayMode.Mini:
                    this.toolStrip.Visible = false;
                    this.toolStripDirectConnect.Visible = false;
                    this.toolStripButtonConnect.Visible = false;
                    this.toolStripButtonHost.Visible = false;
                    this.toolStripButtonMiniVertical.Visible = false;
                    this.toolStripButtonMiniMode.Visible = false;
                    this.toolStripButtonDisconnect.Visible = false;
                    this.toolStripButtonAbout.Visible = false;
                    this.toolStripSeparator1.Visible = false;
                    this.toolStripSeparator2.Visible = false;
                    this.panelCURR.Visible = false;
                    this.panelVOLT.Visible = false;
                    this.panelSWR.Dock = DockStyle.Top;
                    this.panelTEMP.Visible = true;
                    this.panelSWR.Padding = new Padding(0,0, 0, 10);
                    this.panelFAN.Visible = false;
                    this.labelBand.Visible = false;
                    this.comboBoxAmpBand.SendToBack();
                    this.comboBoxAmpBand.Dock = DockStyle.Top;
                    this.comboBoxAmpBand.Font = new Font(System.Drawing.FontFamily.GenericSansSerif, 8.75f, FontStyle.Bold);

                    this.checkBoxPWR.Visible = true;
                    this.checkBoxPWR.Dock = DockStyle.Top;
                    this.checkBoxPWR.SendToBack();
                    // The power button takes the combo box's size, so the stacked controls in the
                    // 83-pixel column line up.
                    this.checkBoxPWR.Height = this.comboBoxAmpBand.Height;
                    this.checkBoxPWR.Width = this.comboBoxAmpBand.Width;

                    this.panelBUTTON.Padding = new Padding(0, 0, 0, 0);
                    this.panelPWR.Padding = new Padding(0, 0, 0, 10);

                    this.panelOP.Dock = DockStyle.Top;
                    this.panelOP.Padding = new Padding(2, 1, 0, 0);
                    this.radioButtonOperate.Dock = DockStyle.Top;
                    this.radioButtonStandby.Dock = DockStyle.Top;
                    this.checkBoxAmpOperate.Visible = false;
                    this.checkBoxAmpOperate.BringToFront();

                    this.panelBUTTON.AutoSize = false;
                    this.panelBUTTON.Width = 83;
                    this.panelBUTTON.Padding = new Padding(0, 0, 5, 0);
                    this.panelBUTTON.Dock = DockStyle.Left;

                    this.panelFaults.Dock = DockStyle.Top;
                    this.panelFaults.Padding = new Padding(0, 1, 0, 3);
              

                    this.panelTUNER.Dock = DockStyle.Top;
                    // Equal minimum and maximum heights fix the mini window at 230 pixels tall
                    // while the width can still change.
                    this.MinimumSize = new Size(645, 230);
                    this.MaximumSize = new Size(2048, 230);
                    this.Width = 645;
                    this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                    this.ControlBox = true;
                    this.statusStrip1.Visible = true;
                    this.statusStrip1.ResumeLayout();
                    this.statusStrip1.Update();

                    Microsoft.Win32.RegistryKey regKey2;
                    regKey2 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\KPA1500");
                    // The mini layout keeps its own topmost setting, which checkBoxOnTop_Clicked
                    // writes while MiniShowing is true.
                    TopMost = Convert.ToBoolean(regKey2.GetValue("TopMostMiniHorz", "True"));
                    checkBoxOnTop.Checked = TopMost;
                    regKey2.Close();

                    break;

                // Micro mode leaves the toolbar, the registry and topmost as they are.
                case MainForm.DisplayMode.Micro:
                    this.panelCURR.Visible = false;
                    this.panelVOLT.Visible = false;
                    this.panelTEMP.Visible = false;
                    this.panelFAN.Visible = false;
                    this.labelBand.Visible = false;
                    this.comboBoxAmpBand.SendToBack();
                    this.panelBUTTON.Padding = new Padding(0, 0, 0, 0);
                    this.textBoxAmpFaults.Font = new Font(System.Drawing.FontFamily.GenericSansSerif, 10, FontStyle.Bold);

                    this.panelOP.Dock = DockStyle.Top;
                    this.panelOP.Padding = new Padding(0, 0, 0, 0);
                    this.radioButtonOperate.Dock = DockStyle.Top;
                    this.radioButtonStandby.Dock = DockStyle.Top;
                    this.checkBoxAmpOperate.Visible = false;
                    this.checkBoxAmpOperate.BringToFront();
                    this.checkBoxPWR.Visible = false;
                    this.panelBUTTON.AutoSize = false;
                    this.panelBUTTON.Width = 83;
                    this.panelBUTTON.Padding = new Padding(0, 0, 5, 0);
                    this.panelBUTTON.Dock = DockStyle.Left;
                    this.MinimumSize = new Size(600, 100);
                    this.MaximumSize = new Size(2048, 100);
                    this.Width = 500;
                    this.Height = 100;
                    this.FormBorderStyle = FormBorderStyle.FixedToolWindow;


                    break;

            }

            this.ResumeLayout();
            _ignoreGuiEvents = false;
        }

        /// <summary>
        /// Called when the mini vertical form closes. It clears the flag so updates stop being
        /// forwarded to that form, and shows this window again.
        /// </summary>
        public void FormMiniVerticalClosing()
        {
            MiniVerticalShowing = false;
            this.Visible = true;
        }

        private void toolStripButtonAbout_Click(object sender, EventArgs e)
        {
            AboutBox.ShowDialog(this);
        }

        /// <summary>
        /// CreateSubKey opens the key, creating it if needed. Height is not saved, because each
        /// layout fixes its own.
        /// </summary>
        private void SaveWindowPos()
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\KPA1500");
            key.SetValue("Top", this.Top);
            key.SetValue("Left", this.Left);
            key.SetValue("Width", this.Width);
            key.Close();
        }

        /// <summary>
        /// Mini coordinates use their own value names, so the normal and mini layouts each return
        /// to their own spot.
        /// </summary>
        private void SaveMiniWindowPos()
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\KPA1500");
            key.SetValue("MiniTop", this.Top);
            key.SetValue("MiniLeft", this.Left);
            key.SetValue("MiniWidth", this.Width);
            key.Close();
        }

        /// <summary>
        /// Restores the normal position only when the saved top and left fall inside the virtual
        /// screen, which spans all monitors; otherwise it centres the window. For example, a saved
        /// top beyond the screen's bottom edge after a monitor is removed centres it. A missing key
        /// or value makes the cast throw, which the catch also handles by centring.
        /// </summary>
        private void SetWindowPos()
        {
            Microsoft.Win32.RegistryKey key = null;
            try
            {
                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\KPA1500");

                int top = (int)key.GetValue("Top");

                if (top < SystemInformation.VirtualScreen.Top || top > SystemInformation.VirtualScreen.Bottom)
                {
                    this.CenterToScreen();
                    key.Close();
                    return;
                }

                int left = (int)key.GetValue("Left");

                if (left < SystemInformation.VirtualScreen.Left || left > SystemInformation.VirtualScreen.Right)
                {
                    this.CenterToScreen();
                    key.Close();
                    return;
                }

                this.Top = (int)key.GetValue("Top");
                this.Left = (int)key.GetValue("Left");
                this.Width = (int)key.GetValue("Width");
                key.Close();
            }
            catch
            {
                key?.Close();
                this.CenterToScreen();
            }
        }

        /// <summary>
        /// Same checks as SetWindowPos, using the mini value names.
        /// </summary>
        private void SetMiniWindowPos()
        {
            Microsoft.Win32.RegistryKey key = null;
            try
            {
                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\KPA1500");

                int miniTop = (int)key.GetValue("MiniTop");

                if (miniTop < SystemInformation.VirtualScreen.Top || miniTop > SystemInformation.VirtualScreen.Bottom)
                {
                    key.Close();
                    this.CenterToScreen();
                    return;
                }

                int miniLeft = (int)key.GetValue("MiniLeft");

                if (miniLeft < SystemInformation.VirtualScreen.Left || miniLeft > SystemInformation.VirtualScreen.Right)
                {
                    key.Close();
                    this.CenterToScreen();
                    return;
                }

                this.Top = (int)key.GetValue("MiniTop");
                this.Left = (int)key.GetValue("MiniLeft");
                this.Width = (int)key.GetValue("MiniWidth");
                key.Close();
            }
            catch
            {
                key?.Close();
                this.CenterToScreen();
            }
        }

        #endregion Display Setup

        #region MiniVertical GUI

        /// <summary>
        /// Created in MainForm_Load and owned by this form.
        /// </summary>
        private FormMiniVertical _formMiniVertical;

        /// <summary>
        /// Restores the saved position, then creates the mini vertical form and shows it owned by
        /// this window before hiding it, so it exists before any update is forwarded. Here the
        /// topmost choice defaults to false when nothing is stored, and to false when the key is
        /// missing.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            SetWindowPos();
            _formMiniVertical = new FormMiniVertical(this);
           MiniVerticalShowing = true;
            _formMiniVertical.Show(this);
            _formMiniVertical.Visible = false;

            Microsoft.Win32.RegistryKey regKey;
            regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\KPA1500");
            
            if (regKey != null)
            {
                TopMost = Convert.ToBoolean(regKey.GetValue("TopMostMain", "False"));
                checkBoxOnTop.Checked = TopMost;
                regKey.Close();
            }
            else
            {
                TopMost = false;
                checkBoxOnTop.Checked = TopMost;
            }
        }

        /// <summary>
        /// Hides this window and shows the mini vertical one; FormMiniVerticalClosing reverses
        /// this.
        /// </summary>
        private void toolStripButtonMiniVertical_Click(object sender, EventArgs e)
        {
            this.Visible = false;

            MiniVerticalShowing = true;
            _formMiniVertical.Visible = true;
        }


        /// <summary>
        /// The value is stored as "True" or "False" text, which Convert.ToBoolean reads back. Which
        /// value it goes under depends on whether the mini layout is showing.
        /// </summary>
        private void checkBoxOnTop_Clicked(object sender, EventArgs e)
        {
            TopMost = checkBoxOnTop.Checked;
            Microsoft.Win32.RegistryKey regKey;
            regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\KPA1500");
            regKey.SetValue((MiniShowing) ? "TopMostMiniHorz" : "TopMostMain", checkBoxOnTop.Checked.ToString());
            regKey.Close();
        }

        private void MainForm_VisibleChanged(object sender, EventArgs e)
        {
            // Each hide and show during a layout switch reapplies the On Top box's state,
            // overriding the TopMost set at the start of the mini toggle.
            TopMost = checkBoxOnTop.Checked;
        }

        // Send PF1 Command
        public void ButtonPF1_Click(object sender, EventArgs e)
        {

            // PF1 is sent with empty data and only while IsPowerOn holds.
            if (sender is Button && !_ignoreGuiEvents)
            {
                if (IsPowerOn)
                {
                    if (_amp != null)
                    {
                        _amp.SetButton("PF1", "");
                    }
                    else if (_ampClient != null)
                    {
                        _ampClient.SetButton("PF1", "");
                    }

                }
            }
        }

        // Send PF2 Command
        public void ButtonPF2_Click(object sender, EventArgs e)
        {
           
            // PF2 follows the same rule as PF1.
            if (sender is Button && !_ignoreGuiEvents)
            {
                if (IsPowerOn)
                {

                    if (_amp != null)
                    {
                        _amp.SetButton("PF2", "");
                    }
                    else if (_ampClient != null)
                    {
                        _ampClient.SetButton("PF2", "");
                    }

                }
            }
        }

        private void panelTUNER_Paint(object sender, PaintEventArgs e)
        {

        }


        #endregion MiniVertical GUI
    }
}
