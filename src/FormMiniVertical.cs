/*
 * Shows the amplifier's state in a narrow window and sends the user's actions back to the owning
 * MainForm. MainForm pushes each reading or state in as a name/value string pair through
 * SetButton, SetMeter, SetDropDown and SetFault. Each of these applies its change through Invoke
 * on the target control, so it can be called from a non-UI thread once the handles exist. Control
 * events call the matching MainForm methods. SetFault and the blink timer share the FaultType
 * field. Position, width and the top-most choice are stored under HKCU\SOFTWARE\KPA1500 and read
 * back on load and on show.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using RCF;
using System.Drawing;

namespace KPA1500_Remote
{
    /// <summary>
    /// Vertical mini view of the amplifier. The main form pushes readings and states in through the
    /// Set methods, and user actions are passed back to it. A user's close only hides this window.
    /// </summary>
    public class FormMiniVertical : Form
    {
        /// <summary>
        /// The owner passed to the constructor: it receives every forwarded user action and is made
        /// visible again whenever this form closes.
        /// </summary>
        private MainForm _mainForm;
        /// <summary>
        /// Middle segment of the stacked power meter, with a maximum of 250, covering readings
        /// above 1500.
        /// </summary>
        private VerticalProgressBar.VerticalProgressBar verticalProgressPower2;
        /// <summary>
        /// Bottom power segment with a maximum of 1500; SetMeter fills it before the other two.
        /// </summary>
        private VerticalProgressBar.VerticalProgressBar verticalProgressBarPower;
        /// <summary>
        /// Top power segment with a maximum of 250, covering readings from 1750 upward.
        /// </summary>
        private VerticalProgressBar.VerticalProgressBar verticalProgressPower3;
        private System.Windows.Forms.Panel panelPwr;
        private System.Windows.Forms.Label labelPwr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelSWR;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Top SWR segment with a maximum of 66, filled with the reading minus 24.
        /// </summary>
        private VerticalProgressBar.VerticalProgressBar verticalProgressSWR3;
        /// <summary>
        /// Bottom SWR segment with a maximum of 15.
        /// </summary>
        private VerticalProgressBar.VerticalProgressBar verticalProgressBarSWR1;
        /// <summary>
        /// Middle SWR segment with a maximum of 9, filled with the reading minus 15.
        /// </summary>
        private VerticalProgressBar.VerticalProgressBar verticalProgressBarSWR2;
        private System.Windows.Forms.RadioButton radioButtonOper;
        private System.Windows.Forms.RadioButton radioButtonStby;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton radioButtonAnt2;
        private System.Windows.Forms.RadioButton radioButtonAnt1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckBox checkBoxAtuByp;
        private System.Windows.Forms.CheckBox checkBoxAtuIn;
        private System.Windows.Forms.ComboBox comboBoxBand;
        private System.Windows.Forms.TextBox textBoxFaults;
        private System.Windows.Forms.CheckBox checkBoxTune;
        private System.Windows.Forms.CheckBox checkBoxPwr;
        private System.Windows.Forms.Button buttonClearFaults;
        private System.Windows.Forms.Label labelLastAtt;
        /// <summary>
        /// Enabled from construction with a 500 ms interval; each tick toggles the fault box colour
        /// while FaultType is Hard or Soft.
        /// </summary>
        private System.Windows.Forms.Timer timerBlinkFault;
        private System.Windows.Forms.CheckBox checkBoxOnTop;
        private System.Windows.Forms.Label LabelTemp;
        private System.Windows.Forms.Button buttonPF1;
        private System.Windows.Forms.Button buttonPF2;
        private System.ComponentModel.IContainer components = null;

        public FormMiniVertical(MainForm mainForm)
        {
            InitializeComponent();

            _mainForm = mainForm;

            // Index 0 is "160m", so the list shows a band before MainForm pushes the real one.
            comboBoxBand.SelectedIndex = 0;
        }

        private void FormMiniVertical_Load(object sender, EventArgs e)
        {
            // Restores the saved position and width, or centres the form if they are missing or
            // off every screen.
            SetWindowPos();
        }

        private void FormMiniVertical_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close attempt, including ones cancelled below, so the last position is
            // kept even though the form is only hidden.
            SaveWindowPos();

            this.Visible = false;
            _mainForm.Visible = true;
            // Don't allow the user or window handle to close this form; the owner, a shutdown or
            // an application exit still closes it
            if (e.CloseReason != CloseReason.FormOwnerClosing && e.CloseReason != CloseReason.WindowsShutDown && e.CloseReason != CloseReason.ApplicationExitCall)
                e.Cancel = true;
        }

        private void SaveWindowPos()
        {
            // CreateSubKey opens the key or creates it. The int values are stored as DWORDs, which
            // SetWindowPos later casts straight back with (int).
            RegistryKey reg = Registry.CurrentUser.CreateSubKey("SOFTWARE\\KPA1500");

            reg.SetValue("VertTop", this.Top);
            reg.SetValue("VertLeft", this.Left);
            reg.SetValue("VertWidth", this.Width);
            reg.Close();
        }

        /// <summary>
        /// Name picks the control and Numeric.ToBool turns Data into the checked state. For the
        /// OPER/STBY and ANT1/ANT2 pairs, the partner gets the opposite value so both buttons
        /// always agree. Names not listed are ignored.
        /// </summary>
        public void SetButton(string Name, string Data)
        {
            switch (Name)
            {
                case "OPER":
                    radioButtonOper.Invoke(new Action(() => radioButtonOper.Checked = Numeric.ToBool(Data)));
                    radioButtonStby.Invoke(new Action(() => radioButtonStby.Checked = !Numeric.ToBool(Data)));
                    break;
                case "STBY":
                    radioButtonStby.Invoke(new Action(() => radioButtonStby.Checked = Numeric.ToBool(Data)));
                    radioButtonOper.Invoke(new Action(() => radioButtonOper.Checked = !Numeric.ToBool(Data)));
                    break;
                case "ANT1":
                    radioButtonAnt1.Invoke(new Action(() => radioButtonAnt1.Checked = Numeric.ToBool(Data)));
                    radioButtonAnt2.Invoke(new Action(() => radioButtonAnt2.Checked = !Numeric.ToBool(Data)));
                    break;
                case "ANT2":
                    radioButtonAnt2.Invoke(new Action(() => radioButtonAnt2.Checked = Numeric.ToBool(Data)));
                    radioButtonAnt1.Invoke(new Action(() => radioButtonAnt1.Checked = !Numeric.ToBool(Data)));
                    break;
                case "TUNE":
                    checkBoxTune.Invoke(new Action(() => checkBoxTune.Checked = Numeric.ToBool(Data)));
                    break;
                case "ATU":
                    checkBoxAtuIn.Invoke(new Action(() => checkBoxAtuIn.Checked = Numeric.ToBool(Data)));
                    break;
                case "BYP":
                    checkBoxAtuByp.Invoke(new Action(() => checkBoxAtuByp.Checked = Numeric.ToBool(Data)));
                    break;
                case "PWR":
                    // Parsed once here and captured by the four lambdas below.
                    var state = Numeric.ToBool(Data);
                    checkBoxPwr.Invoke(new Action(() => checkBoxPwr.Text = state ? "On" : "Off"));
                    checkBoxPwr.Invoke(new Action(() => checkBoxPwr.ForeColor = state ? Color.Green : Color.Black));
                    // Power state also overwrites the fault box text and colour; a later SetFault
                    // call replaces them again.
                    textBoxFaults.Invoke(new Action(() => textBoxFaults.Text = state ? "AMP ON" : "AMP OFF"));
                    textBoxFaults.Invoke(new Action(() => textBoxFaults.BackColor = state ? Color.LightGreen : Color.LightSalmon));
                    break;
                case "AttReason":
                    labelLastAtt.Invoke(new Action(() => labelLastAtt.Text = "Last Att: " + Data));
                    break;
            }
        }

        /// <summary>
        /// Data is a decimal string. Power is spread over three bars with maxima of 1500, 250 and
        /// 250. For example, 1620 gives 1500/120/0 and 1800 gives 1500/250/50. A reading of exactly
        /// 1500 goes to the last branch and fills only the bottom bar.
        /// </summary>
        public void SetMeter(string Name, string Data)
        {
            int value = 0;
            switch (Name)
            {
                case "Power":
                    value = Numeric.ToInt(Data);
                    if (value >= 1750)
                    {
                        verticalProgressBarPower.Invoke(new Action(() => verticalProgressBarPower.Value = 1500));
                        verticalProgressPower2.Invoke(new Action(() => verticalProgressPower2.Value = 250));
                        verticalProgressPower3.Invoke(new Action(() => verticalProgressPower3.Value = value - 1750));
                    }
                    else if (value >= 1501)
                    {
                        verticalProgressBarPower.Invoke(new Action(() => verticalProgressBarPower.Value = 1500));
                        verticalProgressPower2.Invoke(new Action(() => verticalProgressPower2.Value = value - 1500));
                        verticalProgressPower3.Invoke(new Action(() => verticalProgressPower3.Value = 0));
                    }
                    else if (value < 1501)
                    {
                        verticalProgressBarPower.Invoke(new Action(() => verticalProgressBarPower.Value = Numeric.ToInt(Data)));
                        verticalProgressPower2.Invoke(new Action(() => verticalProgressPower2.Value = 0));
                        verticalProgressPower3.Invoke(new Action(() => verticalProgressPower3.Value = 0));
                    }
                    // The label shows the raw string, not the parsed value.
                    labelPwr.Invoke(new Action(() => labelPwr.Text = Data));
                    break;

                // The reading is ten times the ratio, which the label divides back down. For
                // example, 20 gives bars 15/5/0 and 30 gives 15/9/6.
                case "SWR":
                    value = Numeric.ToInt(Data);
                    if (value >= 24)
                    {
                        verticalProgressBarSWR1.Invoke(new Action(() => verticalProgressBarSWR1.Value = verticalProgressBarSWR1.Maximum));
                        verticalProgressBarSWR2.Invoke(new Action(() => verticalProgressBarSWR2.Value = verticalProgressBarSWR2.Maximum));
                        verticalProgressSWR3.Invoke(new Action(() => verticalProgressSWR3.Value = value - 24));
                    }
                    else if (value >= 15)
                    {
                        verticalProgressBarSWR1.Invoke(new Action(() => verticalProgressBarSWR1.Value = verticalProgressBarSWR1.Maximum));
                        verticalProgressBarSWR2.Invoke(new Action(() => verticalProgressBarSWR2.Value = value - 15));
                        verticalProgressSWR3.Invoke(new Action(() => verticalProgressSWR3.Value = 0));
                    }
                    else if (value < 15)
                    {
                        // Readings from 1 to 4 are drawn as 3 on the bottom bar; 0 leaves it
                        // empty.
                        verticalProgressBarSWR1.Invoke(new Action(() => verticalProgressBarSWR1.Value = (value < 5 && value > 0) ? (3) : value));
                        verticalProgressBarSWR2.Invoke(new Action(() => verticalProgressBarSWR2.Value = 0));
                        verticalProgressSWR3.Invoke(new Action(() => verticalProgressSWR3.Value = 0));
                    }

                    // 0 shows "NO RF", 1 to 9 shows "1.0:1", and anything else is divided by ten,
                    // so 17 becomes "1.7:1".
                    if (value == 0)
                        labelSWR.Invoke(new Action(() => labelSWR.Text = "NO RF"));
                    else if (value < 10)
                        labelSWR.Invoke(new Action(() => labelSWR.Text = "1.0:1"));
                    else
                        labelSWR.Invoke(new Action(() => labelSWR.Text = (Math.Round(value / 10.0, 1)).ToString() + ":1"));
                    break;

                case "Temp":
                    // Convert.ToInt32 throws FormatException on a non-numeric string, and the
                    // exception reaches the caller before any label change.
                    value = Convert.ToInt32(Data);
                    // Below 100 gives light green, 100 to 104 gives yellow, and 105 or more gives
                    // red.
                    if (value >= 100)
                    {
                        if (value < 105)
                            LabelTemp.Invoke(new Action(() => LabelTemp.BackColor = Color.Yellow));
                        else
                            LabelTemp.Invoke(new Action(() => LabelTemp.BackColor = Color.Red));
                    }
                    else
                        LabelTemp.Invoke(new Action(() => LabelTemp.BackColor = Color.LightGreen));

                    // PadLeft only pads to two characters, so "7" becomes "07 C" and "101" stays
                    // "101 C".
                    LabelTemp.Invoke(new Action(() => LabelTemp.Text = Data.PadLeft(2, '0') + " C"));
                    break;

            }
        }

        /// <summary>
        /// Only "Band" is handled. Data must match one of the list strings, such as "20m", for the
        /// selection to move.
        /// </summary>
        public void SetDropDown(string Name, string Data)
        {
            switch (Name)
            {
                case "Band":
                    comboBoxBand.Invoke(new Action(() => comboBoxBand.SelectedItem = Data));
                    break;
            }
        }

        /// <summary>
        /// Read by timerBlinkFault_Tick; one of "None", "Hard" or "Soft".
        /// </summary>
        string FaultType = "None";
        /// <summary>
        /// The tests are matched in order on the lower-cased text: an exact "amp on" first, then
        /// "hard", then "soft", then the status words. Text that matches none of them changes the
        /// wording but keeps the previous colour and FaultType.
        /// </summary>
        public void SetFault(object sender, ItemDataEventArgs e)
        {
            {
                // Every incoming fault string is echoed to the console.
                Console.WriteLine("Fault String: " + e.Data);
                var data = e.Data.ToLower();
                if (data.Equals("amp on"))
                {
                    textBoxFaults.Invoke(new Action(() => textBoxFaults.BackColor = Color.LightGreen));
                    FaultType = "None";
                }
                else if (data.Contains("hard"))
                {
                    textBoxFaults.Invoke(new Action(() => textBoxFaults.BackColor = Color.Red));
                    FaultType = "Hard";
                }
                else if (data.Contains("soft"))
                {
                    textBoxFaults.Invoke(new Action(() => textBoxFaults.BackColor = Color.Yellow));
                    FaultType = "Soft";
                }
                 else if (data.ToLower().Contains("amp off") || data.Contains("tuning") || data.Contains("need") || data.Contains("disconnected") || data.Contains("turning") || data.Contains("failed"))
                {
                    textBoxFaults.Invoke(new Action(() => textBoxFaults.BackColor = Color.LightSalmon));
                    FaultType = "None";
                }
                // Replace is case-sensitive and works on the original text, so only lower-case
                // "hard" and "soft" are stripped from what is shown.
                textBoxFaults.Invoke(new Action(() => textBoxFaults.Text = e.Data.Replace("hard", "").Replace("soft", "")));
            }
        }

        /// <summary>
        /// Runs on the UI thread, so it sets BackColor directly. Alternating with
        /// SystemColors.Control every 500 ms makes a one-second blink. With FaultType "None", the
        /// colour set by SetFault or SetButton stays as it is.
        /// </summary>
        private void timerBlinkFault_Tick(object sender, EventArgs e)
        {

            if (FaultType == "Hard")
            {
                if (textBoxFaults.BackColor == Color.Red)
                    textBoxFaults.BackColor = System.Drawing.SystemColors.Control;
                else
                    textBoxFaults.BackColor = Color.Red;

            }
            else if (FaultType == "Soft")
            {
                if (textBoxFaults.BackColor == Color.Yellow)
                    textBoxFaults.BackColor = System.Drawing.SystemColors.Control;
                else
                    textBoxFaults.BackColor = Color.Yellow;
            }
        }

        /// <summary>
        /// Any failure lands in the catch and centres the form. A missing key leaves reg null, a
        /// missing value fails the (int) cast, and both throw. Top and Left are checked against the
        /// virtual screen, which spans all monitors. Height is not stored, only width.
        /// </summary>
        private void SetWindowPos()
        {
            RegistryKey reg = null;
            try
            {
                reg = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\KPA1500");
                int TestPos = (int)reg.GetValue("VertTop");
                if ((TestPos < SystemInformation.VirtualScreen.Top) || (TestPos > SystemInformation.VirtualScreen.Bottom))
                {
                    reg.Close();
                    CenterToScreen();
                    return;
                }
                TestPos = (int)reg.GetValue("VertLeft");
                if ((TestPos < SystemInformation.VirtualScreen.Left) || (TestPos > SystemInformation.VirtualScreen.Right))
                {
                    reg.Close();
                    CenterToScreen();
                    return;
                }
                // Values are read again rather than reusing TestPos, since TestPos now holds the
                // left value.
                this.Top = (int)reg.GetValue("VertTop");
                this.Left = (int)reg.GetValue("VertLeft");
                this.Width = (int)reg.GetValue("VertWidth");
                reg.Close();
            }
            catch
            {
                reg?.Close();
                CenterToScreen();
            }
        }

        private void radioButtonOper_Click(object sender, EventArgs e)
        {
            // These forwarders pass this form's control as sender, so MainForm receives the mini
            // form's radio button rather than its own.
            _mainForm?.radioButtonOperate_Clicked(sender, e);
        }

        private void radioButtonStby_Click(object sender, EventArgs e)
        {
            _mainForm?.radioButtonStandby_Clicked(sender, e);
        }

        private void radioButtonAnt1_Click(object sender, EventArgs e)
        {
            _mainForm?.radioButtonAnt1_Click(sender, e);
        }

        private void radioButtonAnt2_Click(object sender, EventArgs e)
        {
            _mainForm?.radioButtonAnt2_Click(sender, e);
        }

        /// <summary>
        /// CheckBox toggles Checked before raising Click, so the value sent is the new state.
        /// </summary>
        private void checkBoxAtuIn_Click(object sender, EventArgs e)
        {
            _mainForm?.SetAtu(checkBoxAtuIn.Checked);
        }

        private void checkBoxAtuByp_Click(object sender, EventArgs e)
        {
            _mainForm?.SetBYP(checkBoxAtuByp.Checked);
        }

        private void checkBoxTune_Click(object sender, EventArgs e)
        {
            _mainForm?.SetTune(checkBoxTune.Checked);
        }

        private void checkBoxTune_CheckedChanged(object sender, EventArgs e)
        {
            _mainForm?.SetTune(checkBoxTune.Checked);
        }

        /// <summary>
        /// This is the handler InitializeComponent attaches to the Tune button's Click.
        /// </summary>
        private void checkBoxTune_Click_1(object sender, EventArgs e)
        {
            _mainForm.SetTune(checkBoxTune.Checked);
        }

        /// <summary>
        /// DropDownClosed fires even when the selection did not change, so the current band is
        /// resent each time the list closes. Exceptions, such as a null SelectedItem, are
        /// swallowed.
        /// </summary>
        private void comboBoxBand_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                _mainForm.SetBandDropDown(comboBoxBand.SelectedItem.ToString());
            }
            catch { }
        }

        /// <summary>
        /// Fires on any change of Checked; SetButton's "PWR" case changes only Text and colour, not
        /// Checked.
        /// </summary>
        private void checkBoxPwr_CheckedChanged(object sender, EventArgs e)
        {
            _mainForm.checkBoxPWR_CheckedChanged(sender, e);
        }

        private void buttonClearFaults_Click(object sender, EventArgs e)
        {
            _mainForm?.buttonAmpClearFaults_Click(sender, e);
        }

        private void checkBoxOnTop_Click(object sender, EventArgs e)
        {
            // The check box's Click toggles Checked first, so TopMost takes the new state.
            this.TopMost = checkBoxOnTop.Checked;
            RegistryKey reg = Registry.CurrentUser.CreateSubKey("SOFTWARE\\KPA1500");
            // A bool is stored as the string "True" or "False", which
            // FormMiniVertical_VisibleChanged parses with Convert.ToBoolean.
            reg.SetValue("TopMostMiniVert", checkBoxOnTop.Checked);
            reg.Close();
        }

        private void FormMiniVertical_VisibleChanged(object sender, EventArgs e)
        {
            // Reapplies the stored top-most setting each time the form is shown. With no key, it
            // falls back to not top-most.
            if (this.Visible)
            {
                RegistryKey reg = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\KPA1500");
                if (reg != null)
                {
                    // The "False" default covers a key that exists but has no TopMostMiniVert
                    // value yet.
                    TopMost = Convert.ToBoolean(reg.GetValue("TopMostMiniVert", "False"));
                    checkBoxOnTop.Checked = TopMost;
                    reg.Close();
                }
                else
                {
                    TopMost = false;
                    checkBoxOnTop.Checked = TopMost;
                }
            }
        }

        private void buttonPF1_Click(object sender, EventArgs e)
        {
            _mainForm?.ButtonPF1_Click(sender, e);
        }

        private void buttonPF2_Click(object sender, EventArgs e)
        {
            _mainForm?.ButtonPF2_Click(sender, e);
        }

        /// <summary>
        /// The components container owns the blink timer, so disposing it stops the ticks.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. It sets the bar maxima that SetMeter's
        /// thresholds match: power 1500/250/250 and SWR 15/9/66. It also starts the blink timer and
        /// lists the eleven band strings that SetDropDown must match.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.verticalProgressPower2 = new VerticalProgressBar.VerticalProgressBar();
            this.verticalProgressBarPower = new VerticalProgressBar.VerticalProgressBar();
            this.verticalProgressPower3 = new VerticalProgressBar.VerticalProgressBar();
            this.panelPwr = new System.Windows.Forms.Panel();
            this.labelPwr = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelSWR = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.verticalProgressSWR3 = new VerticalProgressBar.VerticalProgressBar();
            this.verticalProgressBarSWR1 = new VerticalProgressBar.VerticalProgressBar();
            this.verticalProgressBarSWR2 = new VerticalProgressBar.VerticalProgressBar();
            this.radioButtonOper = new System.Windows.Forms.RadioButton();
            this.radioButtonStby = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioButtonAnt2 = new System.Windows.Forms.RadioButton();
            this.radioButtonAnt1 = new System.Windows.Forms.RadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.checkBoxTune = new System.Windows.Forms.CheckBox();
            this.checkBoxAtuByp = new System.Windows.Forms.CheckBox();
            this.checkBoxAtuIn = new System.Windows.Forms.CheckBox();
            this.comboBoxBand = new System.Windows.Forms.ComboBox();
            this.textBoxFaults = new System.Windows.Forms.TextBox();
            this.checkBoxPwr = new System.Windows.Forms.CheckBox();
            this.buttonClearFaults = new System.Windows.Forms.Button();
            this.labelLastAtt = new System.Windows.Forms.Label();
            this.timerBlinkFault = new System.Windows.Forms.Timer(this.components);
            this.checkBoxOnTop = new System.Windows.Forms.CheckBox();
            this.LabelTemp = new System.Windows.Forms.Label();
            this.buttonPF1 = new System.Windows.Forms.Button();
            this.buttonPF2 = new System.Windows.Forms.Button();
            this.panelPwr.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // verticalProgressPower2
            // 
            this.verticalProgressPower2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.verticalProgressPower2.BackColor = System.Drawing.SystemColors.Control;
            this.verticalProgressPower2.BorderStyle = VerticalProgressBar.BorderStyles.None;
            this.verticalProgressPower2.Color = System.Drawing.Color.Yellow;
            this.verticalProgressPower2.Location = new System.Drawing.Point(3, 58);
            this.verticalProgressPower2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.verticalProgressPower2.Maximum = 250;
            this.verticalProgressPower2.Minimum = 0;
            this.verticalProgressPower2.Name = "verticalProgressPower2";
            this.verticalProgressPower2.Size = new System.Drawing.Size(31, 29);
            this.verticalProgressPower2.Step = 10;
            this.verticalProgressPower2.Style = VerticalProgressBar.Styles.Solid;
            this.verticalProgressPower2.TabIndex = 1;
            this.verticalProgressPower2.Value = 0;
            // 
            // verticalProgressBarPower
            // 
            this.verticalProgressBarPower.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.verticalProgressBarPower.BackColor = System.Drawing.SystemColors.Control;
            this.verticalProgressBarPower.BorderStyle = VerticalProgressBar.BorderStyles.None;
            this.verticalProgressBarPower.Color = System.Drawing.Color.ForestGreen;
            this.verticalProgressBarPower.Location = new System.Drawing.Point(3, 88);
            this.verticalProgressBarPower.Maximum = 1500;
            this.verticalProgressBarPower.Minimum = 0;
            this.verticalProgressBarPower.Name = "verticalProgressBarPower";
            this.verticalProgressBarPower.Size = new System.Drawing.Size(31, 109);
            this.verticalProgressBarPower.Step = 10;
            this.verticalProgressBarPower.Style = VerticalProgressBar.Styles.Solid;
            this.verticalProgressBarPower.TabIndex = 0;
            this.verticalProgressBarPower.Value = 0;
            // 
            // verticalProgressPower3
            // 
            this.verticalProgressPower3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.verticalProgressPower3.BackColor = System.Drawing.SystemColors.Control;
            this.verticalProgressPower3.BorderStyle = VerticalProgressBar.BorderStyles.None;
            this.verticalProgressPower3.Color = System.Drawing.Color.Red;
            this.verticalProgressPower3.Location = new System.Drawing.Point(3, 26);
            this.verticalProgressPower3.Maximum = 250;
            this.verticalProgressPower3.Minimum = 0;
            this.verticalProgressPower3.Name = "verticalProgressPower3";
            this.verticalProgressPower3.Size = new System.Drawing.Size(31, 32);
            this.verticalProgressPower3.Step = 10;
            this.verticalProgressPower3.Style = VerticalProgressBar.Styles.Solid;
            this.verticalProgressPower3.TabIndex = 2;
            this.verticalProgressPower3.Value = 0;
            // 
            // panelPwr
            // 
            this.panelPwr.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelPwr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPwr.Controls.Add(this.labelPwr);
            this.panelPwr.Controls.Add(this.label1);
            this.panelPwr.Controls.Add(this.verticalProgressPower3);
            this.panelPwr.Controls.Add(this.verticalProgressBarPower);
            this.panelPwr.Controls.Add(this.verticalProgressPower2);
            this.panelPwr.Location = new System.Drawing.Point(12, 5);
            this.panelPwr.Name = "panelPwr";
            this.panelPwr.Size = new System.Drawing.Size(39, 228);
            this.panelPwr.TabIndex = 2;
            // 
            // labelPwr
            // 
            this.labelPwr.AutoSize = true;
            this.labelPwr.Location = new System.Drawing.Point(3, 8);
            this.labelPwr.Name = "labelPwr";
            this.labelPwr.Size = new System.Drawing.Size(31, 13);
            this.labelPwr.TabIndex = 4;
            this.labelPwr.Text = "0000";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 210);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "PWR";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel1
            // 
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.labelSWR);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.verticalProgressSWR3);
            this.panel1.Controls.Add(this.verticalProgressBarSWR1);
            this.panel1.Controls.Add(this.verticalProgressBarSWR2);
            this.panel1.Location = new System.Drawing.Point(81, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(39, 228);
            this.panel1.TabIndex = 3;
            // 
            // labelSWR
            // 
            this.labelSWR.AutoSize = true;
            this.labelSWR.Location = new System.Drawing.Point(0, 10);
            this.labelSWR.Name = "labelSWR";
            this.labelSWR.Size = new System.Drawing.Size(38, 13);
            this.labelSWR.TabIndex = 4;
            this.labelSWR.Text = "No RF";
            this.labelSWR.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1, 211);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "SWR";
            // 
            // verticalProgressSWR3
            // 
            this.verticalProgressSWR3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.verticalProgressSWR3.BorderStyle = VerticalProgressBar.BorderStyles.None;
            this.verticalProgressSWR3.Color = System.Drawing.Color.Red;
            this.verticalProgressSWR3.Location = new System.Drawing.Point(3, 43);
            this.verticalProgressSWR3.Maximum = 66;
            this.verticalProgressSWR3.Minimum = 0;
            this.verticalProgressSWR3.Name = "verticalProgressSWR3";
            this.verticalProgressSWR3.Size = new System.Drawing.Size(31, 59);
            this.verticalProgressSWR3.Step = 10;
            this.verticalProgressSWR3.Style = VerticalProgressBar.Styles.Solid;
            this.verticalProgressSWR3.TabIndex = 2;
            this.verticalProgressSWR3.Value = 0;
            // 
            // verticalProgressBarSWR1
            // 
            this.verticalProgressBarSWR1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.verticalProgressBarSWR1.BorderStyle = VerticalProgressBar.BorderStyles.None;
            this.verticalProgressBarSWR1.Color = System.Drawing.Color.ForestGreen;
            this.verticalProgressBarSWR1.Location = new System.Drawing.Point(3, 162);
            this.verticalProgressBarSWR1.Maximum = 15;
            this.verticalProgressBarSWR1.Minimum = 0;
            this.verticalProgressBarSWR1.Name = "verticalProgressBarSWR1";
            this.verticalProgressBarSWR1.Size = new System.Drawing.Size(31, 34);
            this.verticalProgressBarSWR1.Step = 10;
            this.verticalProgressBarSWR1.Style = VerticalProgressBar.Styles.Solid;
            this.verticalProgressBarSWR1.TabIndex = 0;
            this.verticalProgressBarSWR1.Value = 0;
            // 
            // verticalProgressBarSWR2
            // 
            this.verticalProgressBarSWR2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.verticalProgressBarSWR2.BorderStyle = VerticalProgressBar.BorderStyles.None;
            this.verticalProgressBarSWR2.Color = System.Drawing.Color.Yellow;
            this.verticalProgressBarSWR2.Location = new System.Drawing.Point(3, 103);
            this.verticalProgressBarSWR2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.verticalProgressBarSWR2.Maximum = 9;
            this.verticalProgressBarSWR2.Minimum = 0;
            this.verticalProgressBarSWR2.Name = "verticalProgressBarSWR2";
            this.verticalProgressBarSWR2.Size = new System.Drawing.Size(31, 58);
            this.verticalProgressBarSWR2.Step = 10;
            this.verticalProgressBarSWR2.Style = VerticalProgressBar.Styles.Solid;
            this.verticalProgressBarSWR2.TabIndex = 1;
            this.verticalProgressBarSWR2.Value = 0;
            // 
            // radioButtonOper
            // 
            this.radioButtonOper.AutoSize = true;
            this.radioButtonOper.Location = new System.Drawing.Point(5, 7);
            this.radioButtonOper.Name = "radioButtonOper";
            this.radioButtonOper.Size = new System.Drawing.Size(48, 17);
            this.radioButtonOper.TabIndex = 4;
            this.radioButtonOper.TabStop = true;
            this.radioButtonOper.Text = "Oper";
            this.radioButtonOper.UseVisualStyleBackColor = true;
            this.radioButtonOper.Click += new System.EventHandler(this.radioButtonOper_Click);
            // 
            // radioButtonStby
            // 
            this.radioButtonStby.AutoSize = true;
            this.radioButtonStby.Location = new System.Drawing.Point(54, 7);
            this.radioButtonStby.Name = "radioButtonStby";
            this.radioButtonStby.Size = new System.Drawing.Size(46, 17);
            this.radioButtonStby.TabIndex = 5;
            this.radioButtonStby.TabStop = true;
            this.radioButtonStby.Text = "Stby";
            this.radioButtonStby.UseVisualStyleBackColor = true;
            this.radioButtonStby.Click += new System.EventHandler(this.radioButtonStby_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radioButtonOper);
            this.panel2.Controls.Add(this.radioButtonStby);
            this.panel2.Location = new System.Drawing.Point(16, 261);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(104, 28);
            this.panel2.TabIndex = 6;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.radioButtonAnt2);
            this.panel3.Controls.Add(this.radioButtonAnt1);
            this.panel3.Location = new System.Drawing.Point(16, 292);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(104, 25);
            this.panel3.TabIndex = 7;
            // 
            // radioButtonAnt2
            // 
            this.radioButtonAnt2.AutoSize = true;
            this.radioButtonAnt2.Location = new System.Drawing.Point(53, 3);
            this.radioButtonAnt2.Name = "radioButtonAnt2";
            this.radioButtonAnt2.Size = new System.Drawing.Size(47, 17);
            this.radioButtonAnt2.TabIndex = 1;
            this.radioButtonAnt2.TabStop = true;
            this.radioButtonAnt2.Text = "Ant2";
            this.radioButtonAnt2.UseVisualStyleBackColor = true;
            this.radioButtonAnt2.Click += new System.EventHandler(this.radioButtonAnt2_Click);
            // 
            // radioButtonAnt1
            // 
            this.radioButtonAnt1.AutoSize = true;
            this.radioButtonAnt1.Location = new System.Drawing.Point(5, 3);
            this.radioButtonAnt1.Name = "radioButtonAnt1";
            this.radioButtonAnt1.Size = new System.Drawing.Size(47, 17);
            this.radioButtonAnt1.TabIndex = 0;
            this.radioButtonAnt1.TabStop = true;
            this.radioButtonAnt1.Text = "Ant1";
            this.radioButtonAnt1.UseVisualStyleBackColor = true;
            this.radioButtonAnt1.Click += new System.EventHandler(this.radioButtonAnt1_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.checkBoxTune);
            this.panel4.Controls.Add(this.checkBoxAtuByp);
            this.panel4.Controls.Add(this.checkBoxAtuIn);
            this.panel4.Location = new System.Drawing.Point(16, 321);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(104, 73);
            this.panel4.TabIndex = 8;
            // 
            // checkBoxTune
            // 
            this.checkBoxTune.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTune.AutoSize = true;
            this.checkBoxTune.Location = new System.Drawing.Point(20, 47);
            this.checkBoxTune.Name = "checkBoxTune";
            this.checkBoxTune.Size = new System.Drawing.Size(67, 23);
            this.checkBoxTune.TabIndex = 2;
            this.checkBoxTune.Text = "ATU Tune";
            this.checkBoxTune.UseVisualStyleBackColor = true;
            this.checkBoxTune.Click += new System.EventHandler(this.checkBoxTune_Click_1);
            // 
            // checkBoxAtuByp
            // 
            this.checkBoxAtuByp.AutoSize = true;
            this.checkBoxAtuByp.Location = new System.Drawing.Point(20, 24);
            this.checkBoxAtuByp.Name = "checkBoxAtuByp";
            this.checkBoxAtuByp.Size = new System.Drawing.Size(72, 17);
            this.checkBoxAtuByp.TabIndex = 1;
            this.checkBoxAtuByp.Text = "ATU BYP";
            this.checkBoxAtuByp.UseVisualStyleBackColor = true;
            this.checkBoxAtuByp.Click += new System.EventHandler(this.checkBoxAtuByp_Click);
            // 
            // checkBoxAtuIn
            // 
            this.checkBoxAtuIn.AutoSize = true;
            this.checkBoxAtuIn.Location = new System.Drawing.Point(21, 3);
            this.checkBoxAtuIn.Name = "checkBoxAtuIn";
            this.checkBoxAtuIn.Size = new System.Drawing.Size(62, 17);
            this.checkBoxAtuIn.TabIndex = 0;
            this.checkBoxAtuIn.Text = "ATU IN";
            this.checkBoxAtuIn.UseVisualStyleBackColor = true;
            this.checkBoxAtuIn.Click += new System.EventHandler(this.checkBoxAtuIn_Click);
            // 
            // comboBoxBand
            // 
            this.comboBoxBand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBand.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxBand.FormattingEnabled = true;
            this.comboBoxBand.Items.AddRange(new object[] {
            "160m",
            "80m",
            "60m",
            "40m",
            "30m",
            "20m",
            "17m",
            "15m",
            "12m",
            "10m",
            "6m"});
            this.comboBoxBand.Location = new System.Drawing.Point(9, 398);
            this.comboBoxBand.Name = "comboBoxBand";
            this.comboBoxBand.Size = new System.Drawing.Size(57, 23);
            this.comboBoxBand.TabIndex = 9;
            this.comboBoxBand.DropDownClosed += new System.EventHandler(this.comboBoxBand_DropDownClosed);
            // 
            // textBoxFaults
            // 
            this.textBoxFaults.BackColor = System.Drawing.Color.LightGreen;
            this.textBoxFaults.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxFaults.Location = new System.Drawing.Point(-1, 480);
            this.textBoxFaults.Name = "textBoxFaults";
            this.textBoxFaults.ReadOnly = true;
            this.textBoxFaults.Size = new System.Drawing.Size(137, 24);
            this.textBoxFaults.TabIndex = 12;
            this.textBoxFaults.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // checkBoxPwr
            // 
            this.checkBoxPwr.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxPwr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxPwr.Location = new System.Drawing.Point(69, 398);
            this.checkBoxPwr.Name = "checkBoxPwr";
            this.checkBoxPwr.Size = new System.Drawing.Size(56, 23);
            this.checkBoxPwr.TabIndex = 13;
            this.checkBoxPwr.Text = "Off";
            this.checkBoxPwr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxPwr.UseVisualStyleBackColor = true;
            this.checkBoxPwr.CheckedChanged += new System.EventHandler(this.checkBoxPwr_CheckedChanged);
            // 
            // buttonClearFaults
            // 
            this.buttonClearFaults.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClearFaults.Location = new System.Drawing.Point(-1, 451);
            this.buttonClearFaults.Name = "buttonClearFaults";
            this.buttonClearFaults.Size = new System.Drawing.Size(137, 27);
            this.buttonClearFaults.TabIndex = 14;
            this.buttonClearFaults.Text = "Clear Faults";
            this.buttonClearFaults.UseVisualStyleBackColor = true;
            this.buttonClearFaults.Click += new System.EventHandler(this.buttonClearFaults_Click);
            // 
            // labelLastAtt
            // 
            this.labelLastAtt.AutoSize = true;
            this.labelLastAtt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLastAtt.Location = new System.Drawing.Point(4, 505);
            this.labelLastAtt.Name = "labelLastAtt";
            this.labelLastAtt.Size = new System.Drawing.Size(56, 15);
            this.labelLastAtt.TabIndex = 15;
            this.labelLastAtt.Text = "Last Attn:";
            // 
            // timerBlinkFault
            // 
            this.timerBlinkFault.Enabled = true;
            this.timerBlinkFault.Interval = 500;
            this.timerBlinkFault.Tick += new System.EventHandler(this.timerBlinkFault_Tick);
            // 
            // checkBoxOnTop
            // 
            this.checkBoxOnTop.AutoSize = true;
            this.checkBoxOnTop.Location = new System.Drawing.Point(7, 527);
            this.checkBoxOnTop.Name = "checkBoxOnTop";
            this.checkBoxOnTop.Size = new System.Drawing.Size(62, 17);
            this.checkBoxOnTop.TabIndex = 17;
            this.checkBoxOnTop.Text = "On Top";
            this.checkBoxOnTop.UseVisualStyleBackColor = true;
            this.checkBoxOnTop.Click += new System.EventHandler(this.checkBoxOnTop_Click);
            // 
            // LabelTemp
            // 
            this.LabelTemp.AutoSize = true;
            this.LabelTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelTemp.Location = new System.Drawing.Point(19, 239);
            this.LabelTemp.Name = "LabelTemp";
            this.LabelTemp.Padding = new System.Windows.Forms.Padding(28, 2, 28, 2);
            this.LabelTemp.Size = new System.Drawing.Size(97, 20);
            this.LabelTemp.TabIndex = 18;
            this.LabelTemp.Text = "000 C";
            this.LabelTemp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonPF1
            // 
            this.buttonPF1.Location = new System.Drawing.Point(8, 423);
            this.buttonPF1.Name = "buttonPF1";
            this.buttonPF1.Size = new System.Drawing.Size(60, 23);
            this.buttonPF1.TabIndex = 19;
            this.buttonPF1.Text = "PF1";
            this.buttonPF1.UseVisualStyleBackColor = true;
            this.buttonPF1.Click += new System.EventHandler(this.buttonPF1_Click);
            // 
            // buttonPF2
            // 
            this.buttonPF2.Location = new System.Drawing.Point(69, 423);
            this.buttonPF2.Name = "buttonPF2";
            this.buttonPF2.Size = new System.Drawing.Size(56, 23);
            this.buttonPF2.TabIndex = 20;
            this.buttonPF2.Text = "PF2";
            this.buttonPF2.UseVisualStyleBackColor = true;
            this.buttonPF2.Click += new System.EventHandler(this.buttonPF2_Click);
            // 
            // FormMiniVertical
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(137, 550);
            this.Controls.Add(this.buttonPF2);
            this.Controls.Add(this.buttonPF1);
            this.Controls.Add(this.LabelTemp);
            this.Controls.Add(this.checkBoxOnTop);
            this.Controls.Add(this.labelLastAtt);
            this.Controls.Add(this.buttonClearFaults);
            this.Controls.Add(this.checkBoxPwr);
            this.Controls.Add(this.textBoxFaults);
            this.Controls.Add(this.comboBoxBand);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelPwr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormMiniVertical";
            this.Text = "KPA1500 Remote";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMiniVertical_FormClosing);
            this.Load += new System.EventHandler(this.FormMiniVertical_Load);
            this.VisibleChanged += new System.EventHandler(this.FormMiniVertical_VisibleChanged);
            this.panelPwr.ResumeLayout(false);
            this.panelPwr.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
