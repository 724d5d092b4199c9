namespace KPA1500_Remote
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panelControls = new System.Windows.Forms.Panel();
            this.panelTUNER = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.radioButtonAnt2 = new System.Windows.Forms.RadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.ButtonPF1 = new System.Windows.Forms.Button();
            this.ButtonPF2 = new System.Windows.Forms.Button();
            this.panel7 = new System.Windows.Forms.Panel();
            this.checkBoxATU = new System.Windows.Forms.CheckBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.checkBoxATUByp = new System.Windows.Forms.CheckBox();
            this.checkBoxTune = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButtonAnt1 = new System.Windows.Forms.RadioButton();
            this.panelFaults = new System.Windows.Forms.Panel();
            this.textBoxAmpFaults = new System.Windows.Forms.TextBox();
            this.buttonAmpClearFaults = new System.Windows.Forms.Button();
            this.checkBoxOnTop = new System.Windows.Forms.CheckBox();
            this.panelFAN = new System.Windows.Forms.Panel();
            this.trackBarAmpFanSpeed = new System.Windows.Forms.TrackBar();
            this.labelAmpFanSpeed = new System.Windows.Forms.Label();
            this.panelTEMP = new System.Windows.Forms.Panel();
            this.progressBarAmpTemp = new KPA1500_Remote.ProgressBarEx();
            this.labelAmpTemp = new System.Windows.Forms.Label();
            this.panelVOLT = new System.Windows.Forms.Panel();
            this.progressBarAmpVoltage = new KPA1500_Remote.ProgressBarEx();
            this.labelAmpVoltage = new System.Windows.Forms.Label();
            this.panelCURR = new System.Windows.Forms.Panel();
            this.progressBarAmpCurrent = new KPA1500_Remote.ProgressBarEx();
            this.labelAmpCurrent = new System.Windows.Forms.Label();
            this.panelSWR = new System.Windows.Forms.Panel();
            this.progressBarAmpSWR = new KPA1500_Remote.ProgressBarEx();
            this.labelAmpSWR = new System.Windows.Forms.Label();
            this.panelPWR = new System.Windows.Forms.Panel();
            this.progressBarAmpPower = new KPA1500_Remote.ProgressBarEx();
            this.labelAmpPower = new System.Windows.Forms.Label();
            this.panelBUTTON = new System.Windows.Forms.Panel();
            this.comboBoxAmpBand = new System.Windows.Forms.ComboBox();
            this.labelBand = new System.Windows.Forms.Label();
            this.panelOP = new System.Windows.Forms.Panel();
            this.radioButtonStandby = new System.Windows.Forms.RadioButton();
            this.radioButtonOperate = new System.Windows.Forms.RadioButton();
            this.checkBoxAmpOperate = new System.Windows.Forms.CheckBox();
            this.checkBoxPWR = new System.Windows.Forms.CheckBox();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripDirectConnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHost = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonConnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDisconnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonMiniMode = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonMiniVertical = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAbout = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timerBlinkFault = new System.Windows.Forms.Timer(this.components);
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelMaxPwr = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelAttReason = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelFanSpeed = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelBanner = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelControls.SuspendLayout();
            this.panelTUNER.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelFaults.SuspendLayout();
            this.panelFAN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAmpFanSpeed)).BeginInit();
            this.panelTEMP.SuspendLayout();
            this.panelVOLT.SuspendLayout();
            this.panelCURR.SuspendLayout();
            this.panelSWR.SuspendLayout();
            this.panelPWR.SuspendLayout();
            this.panelBUTTON.SuspendLayout();
            this.panelOP.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControls
            // 
            this.panelControls.Controls.Add(this.panelTUNER);
            this.panelControls.Controls.Add(this.panelFaults);
            this.panelControls.Controls.Add(this.panelFAN);
            this.panelControls.Controls.Add(this.panelTEMP);
            this.panelControls.Controls.Add(this.panelVOLT);
            this.panelControls.Controls.Add(this.panelCURR);
            this.panelControls.Controls.Add(this.panelSWR);
            this.panelControls.Controls.Add(this.panelPWR);
            this.panelControls.Controls.Add(this.panelBUTTON);
            this.panelControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControls.Location = new System.Drawing.Point(0, 25);
            this.panelControls.Name = "panelControls";
            this.panelControls.Padding = new System.Windows.Forms.Padding(5, 2, 5, 5);
            this.panelControls.Size = new System.Drawing.Size(554, 297);
            this.panelControls.TabIndex = 31;
            // 
            // panelTUNER
            // 
            this.panelTUNER.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelTUNER.Controls.Add(this.panel5);
            this.panelTUNER.Controls.Add(this.panel4);
            this.panelTUNER.Controls.Add(this.panel3);
            this.panelTUNER.Controls.Add(this.panel2);
            this.panelTUNER.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTUNER.Location = new System.Drawing.Point(5, 258);
            this.panelTUNER.Name = "panelTUNER";
            this.panelTUNER.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.panelTUNER.Size = new System.Drawing.Size(544, 31);
            this.panelTUNER.TabIndex = 41;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.radioButtonAnt2);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(71, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(71, 28);
            this.panel5.TabIndex = 15;
            // 
            // radioButtonAnt2
            // 
            this.radioButtonAnt2.AutoSize = true;
            this.radioButtonAnt2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonAnt2.Location = new System.Drawing.Point(8, 3);
            this.radioButtonAnt2.Name = "radioButtonAnt2";
            this.radioButtonAnt2.Size = new System.Drawing.Size(54, 20);
            this.radioButtonAnt2.TabIndex = 8;
            this.radioButtonAnt2.TabStop = true;
            this.radioButtonAnt2.Text = "Ant 2";
            this.radioButtonAnt2.UseVisualStyleBackColor = true;
            this.radioButtonAnt2.Click += new System.EventHandler(this.radioButtonAnt2_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.ButtonPF1);
            this.panel4.Controls.Add(this.ButtonPF2);
            this.panel4.Controls.Add(this.panel7);
            this.panel4.Controls.Add(this.panel6);
            this.panel4.Controls.Add(this.checkBoxTune);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(140, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(404, 28);
            this.panel4.TabIndex = 14;
            // 
            // ButtonPF1
            // 
            this.ButtonPF1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ButtonPF1.Location = new System.Drawing.Point(19, 1);
            this.ButtonPF1.Name = "ButtonPF1";
            this.ButtonPF1.Size = new System.Drawing.Size(56, 26);
            this.ButtonPF1.TabIndex = 16;
            this.ButtonPF1.Text = "PF1";
            this.ButtonPF1.UseVisualStyleBackColor = true;
            this.ButtonPF1.Click += new System.EventHandler(this.ButtonPF1_Click);
            // 
            // ButtonPF2
            // 
            this.ButtonPF2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ButtonPF2.Location = new System.Drawing.Point(81, 1);
            this.ButtonPF2.Name = "ButtonPF2";
            this.ButtonPF2.Size = new System.Drawing.Size(51, 26);
            this.ButtonPF2.TabIndex = 16;
            this.ButtonPF2.Text = "PF2";
            this.ButtonPF2.UseVisualStyleBackColor = true;
            this.ButtonPF2.Click += new System.EventHandler(this.ButtonPF2_Click);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.checkBoxATU);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel7.Location = new System.Drawing.Point(232, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(77, 28);
            this.panel7.TabIndex = 15;
            // 
            // checkBoxATU
            // 
            this.checkBoxATU.AutoSize = true;
            this.checkBoxATU.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxATU.Location = new System.Drawing.Point(3, 3);
            this.checkBoxATU.Name = "checkBoxATU";
            this.checkBoxATU.Size = new System.Drawing.Size(70, 20);
            this.checkBoxATU.TabIndex = 0;
            this.checkBoxATU.Text = "ATU IN";
            this.checkBoxATU.UseVisualStyleBackColor = true;
            this.checkBoxATU.Click += new System.EventHandler(this.checkBoxATU_Clicked);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.checkBoxATUByp);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel6.Location = new System.Drawing.Point(309, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(95, 28);
            this.panel6.TabIndex = 14;
            // 
            // checkBoxATUByp
            // 
            this.checkBoxATUByp.AutoSize = true;
            this.checkBoxATUByp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxATUByp.Location = new System.Drawing.Point(9, 3);
            this.checkBoxATUByp.Name = "checkBoxATUByp";
            this.checkBoxATUByp.Size = new System.Drawing.Size(84, 20);
            this.checkBoxATUByp.TabIndex = 0;
            this.checkBoxATUByp.Text = "ATU BYP";
            this.checkBoxATUByp.UseVisualStyleBackColor = true;
            this.checkBoxATUByp.Click += new System.EventHandler(this.checkBoxATUByp_Clicked);
            // 
            // checkBoxTune
            // 
            this.checkBoxTune.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTune.AutoSize = true;
            this.checkBoxTune.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTune.Location = new System.Drawing.Point(138, 1);
            this.checkBoxTune.Name = "checkBoxTune";
            this.checkBoxTune.Size = new System.Drawing.Size(79, 26);
            this.checkBoxTune.TabIndex = 13;
            this.checkBoxTune.Text = "ATU Tune";
            this.checkBoxTune.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTune.UseVisualStyleBackColor = true;
            this.checkBoxTune.Click += new System.EventHandler(this.checkBoxTune_Clicked);
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(632, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(83, 29);
            this.panel3.TabIndex = 12;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radioButtonAnt1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(71, 28);
            this.panel2.TabIndex = 11;
            // 
            // radioButtonAnt1
            // 
            this.radioButtonAnt1.AutoSize = true;
            this.radioButtonAnt1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonAnt1.Location = new System.Drawing.Point(5, 3);
            this.radioButtonAnt1.Name = "radioButtonAnt1";
            this.radioButtonAnt1.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.radioButtonAnt1.Size = new System.Drawing.Size(59, 20);
            this.radioButtonAnt1.TabIndex = 7;
            this.radioButtonAnt1.TabStop = true;
            this.radioButtonAnt1.Text = "Ant 1";
            this.radioButtonAnt1.UseVisualStyleBackColor = true;
            this.radioButtonAnt1.Click += new System.EventHandler(this.radioButtonAnt1_Click);
            // 
            // panelFaults
            // 
            this.panelFaults.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelFaults.Controls.Add(this.textBoxAmpFaults);
            this.panelFaults.Controls.Add(this.buttonAmpClearFaults);
            this.panelFaults.Controls.Add(this.checkBoxOnTop);
            this.panelFaults.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFaults.Location = new System.Drawing.Point(5, 223);
            this.panelFaults.Name = "panelFaults";
            this.panelFaults.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.panelFaults.Size = new System.Drawing.Size(544, 35);
            this.panelFaults.TabIndex = 40;
            // 
            // textBoxAmpFaults
            // 
            this.textBoxAmpFaults.BackColor = System.Drawing.Color.LightGreen;
            this.textBoxAmpFaults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxAmpFaults.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxAmpFaults.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAmpFaults.Location = new System.Drawing.Point(67, 0);
            this.textBoxAmpFaults.Name = "textBoxAmpFaults";
            this.textBoxAmpFaults.ReadOnly = true;
            this.textBoxAmpFaults.Size = new System.Drawing.Size(410, 31);
            this.textBoxAmpFaults.TabIndex = 1;
            this.textBoxAmpFaults.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonAmpClearFaults
            // 
            this.buttonAmpClearFaults.AutoSize = true;
            this.buttonAmpClearFaults.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonAmpClearFaults.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonAmpClearFaults.Location = new System.Drawing.Point(477, 0);
            this.buttonAmpClearFaults.Name = "buttonAmpClearFaults";
            this.buttonAmpClearFaults.Size = new System.Drawing.Size(67, 32);
            this.buttonAmpClearFaults.TabIndex = 2;
            this.buttonAmpClearFaults.Text = "Clear Fault";
            this.buttonAmpClearFaults.UseVisualStyleBackColor = true;
            this.buttonAmpClearFaults.Click += new System.EventHandler(this.buttonAmpClearFaults_Click);
            // 
            // checkBoxOnTop
            // 
            this.checkBoxOnTop.AutoSize = true;
            this.checkBoxOnTop.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkBoxOnTop.Location = new System.Drawing.Point(0, 0);
            this.checkBoxOnTop.Name = "checkBoxOnTop";
            this.checkBoxOnTop.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.checkBoxOnTop.Size = new System.Drawing.Size(67, 32);
            this.checkBoxOnTop.TabIndex = 3;
            this.checkBoxOnTop.Text = "On Top";
            this.checkBoxOnTop.UseVisualStyleBackColor = true;
            this.checkBoxOnTop.Click += new System.EventHandler(this.checkBoxOnTop_Clicked);
            // 
            // panelFAN
            // 
            this.panelFAN.Controls.Add(this.trackBarAmpFanSpeed);
            this.panelFAN.Controls.Add(this.labelAmpFanSpeed);
            this.panelFAN.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFAN.Location = new System.Drawing.Point(5, 174);
            this.panelFAN.Name = "panelFAN";
            this.panelFAN.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panelFAN.Size = new System.Drawing.Size(544, 49);
            this.panelFAN.TabIndex = 36;
            // 
            // trackBarAmpFanSpeed
            // 
            this.trackBarAmpFanSpeed.BackColor = System.Drawing.SystemColors.Control;
            this.trackBarAmpFanSpeed.Dock = System.Windows.Forms.DockStyle.Top;
            this.trackBarAmpFanSpeed.LargeChange = 1;
            this.trackBarAmpFanSpeed.Location = new System.Drawing.Point(103, 5);
            this.trackBarAmpFanSpeed.Maximum = 5;
            this.trackBarAmpFanSpeed.Name = "trackBarAmpFanSpeed";
            this.trackBarAmpFanSpeed.Size = new System.Drawing.Size(441, 45);
            this.trackBarAmpFanSpeed.TabIndex = 0;
            this.trackBarAmpFanSpeed.Scroll += new System.EventHandler(this.trackBarAmpFanSpeed_Scroll);
            // 
            // labelAmpFanSpeed
            // 
            this.labelAmpFanSpeed.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelAmpFanSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAmpFanSpeed.Location = new System.Drawing.Point(0, 5);
            this.labelAmpFanSpeed.Name = "labelAmpFanSpeed";
            this.labelAmpFanSpeed.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.labelAmpFanSpeed.Size = new System.Drawing.Size(103, 44);
            this.labelAmpFanSpeed.TabIndex = 1;
            this.labelAmpFanSpeed.Text = "Min Fan:  Auto";
            // 
            // panelTEMP
            // 
            this.panelTEMP.AutoSize = true;
            this.panelTEMP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelTEMP.Controls.Add(this.progressBarAmpTemp);
            this.panelTEMP.Controls.Add(this.labelAmpTemp);
            this.panelTEMP.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTEMP.Location = new System.Drawing.Point(5, 147);
            this.panelTEMP.Name = "panelTEMP";
            this.panelTEMP.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.panelTEMP.Size = new System.Drawing.Size(544, 27);
            this.panelTEMP.TabIndex = 35;
            // 
            // progressBarAmpTemp
            // 
            this.progressBarAmpTemp.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBarAmpTemp.Location = new System.Drawing.Point(68, 0);
            this.progressBarAmpTemp.Maximum = 150;
            this.progressBarAmpTemp.Name = "progressBarAmpTemp";
            this.progressBarAmpTemp.Size = new System.Drawing.Size(476, 23);
            this.progressBarAmpTemp.TabIndex = 2;
            // 
            // labelAmpTemp
            // 
            this.labelAmpTemp.AutoSize = true;
            this.labelAmpTemp.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelAmpTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAmpTemp.Location = new System.Drawing.Point(0, 0);
            this.labelAmpTemp.Name = "labelAmpTemp";
            this.labelAmpTemp.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.labelAmpTemp.Size = new System.Drawing.Size(68, 22);
            this.labelAmpTemp.TabIndex = 3;
            this.labelAmpTemp.Text = "Temp: 0 C";
            // 
            // panelVOLT
            // 
            this.panelVOLT.AutoSize = true;
            this.panelVOLT.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelVOLT.Controls.Add(this.progressBarAmpVoltage);
            this.panelVOLT.Controls.Add(this.labelAmpVoltage);
            this.panelVOLT.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelVOLT.Location = new System.Drawing.Point(5, 119);
            this.panelVOLT.Name = "panelVOLT";
            this.panelVOLT.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.panelVOLT.Size = new System.Drawing.Size(544, 28);
            this.panelVOLT.TabIndex = 33;
            // 
            // progressBarAmpVoltage
            // 
            this.progressBarAmpVoltage.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBarAmpVoltage.Location = new System.Drawing.Point(79, 0);
            this.progressBarAmpVoltage.Maximum = 999;
            this.progressBarAmpVoltage.Name = "progressBarAmpVoltage";
            this.progressBarAmpVoltage.Size = new System.Drawing.Size(465, 23);
            this.progressBarAmpVoltage.TabIndex = 2;
            // 
            // labelAmpVoltage
            // 
            this.labelAmpVoltage.AutoSize = true;
            this.labelAmpVoltage.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelAmpVoltage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAmpVoltage.Location = new System.Drawing.Point(0, 0);
            this.labelAmpVoltage.Name = "labelAmpVoltage";
            this.labelAmpVoltage.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.labelAmpVoltage.Size = new System.Drawing.Size(79, 22);
            this.labelAmpVoltage.TabIndex = 3;
            this.labelAmpVoltage.Text = "Voltage: 0 V";
            // 
            // panelCURR
            // 
            this.panelCURR.AutoSize = true;
            this.panelCURR.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelCURR.Controls.Add(this.progressBarAmpCurrent);
            this.panelCURR.Controls.Add(this.labelAmpCurrent);
            this.panelCURR.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCURR.Location = new System.Drawing.Point(5, 91);
            this.panelCURR.Name = "panelCURR";
            this.panelCURR.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.panelCURR.Size = new System.Drawing.Size(544, 28);
            this.panelCURR.TabIndex = 34;
            // 
            // progressBarAmpCurrent
            // 
            this.progressBarAmpCurrent.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBarAmpCurrent.Location = new System.Drawing.Point(62, 0);
            this.progressBarAmpCurrent.Name = "progressBarAmpCurrent";
            this.progressBarAmpCurrent.Size = new System.Drawing.Size(482, 23);
            this.progressBarAmpCurrent.TabIndex = 2;
            // 
            // labelAmpCurrent
            // 
            this.labelAmpCurrent.AutoSize = true;
            this.labelAmpCurrent.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelAmpCurrent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAmpCurrent.Location = new System.Drawing.Point(0, 0);
            this.labelAmpCurrent.Name = "labelAmpCurrent";
            this.labelAmpCurrent.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.labelAmpCurrent.Size = new System.Drawing.Size(62, 22);
            this.labelAmpCurrent.TabIndex = 3;
            this.labelAmpCurrent.Text = "Current: 0";
            // 
            // panelSWR
            // 
            this.panelSWR.AutoSize = true;
            this.panelSWR.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelSWR.Controls.Add(this.progressBarAmpSWR);
            this.panelSWR.Controls.Add(this.labelAmpSWR);
            this.panelSWR.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSWR.Location = new System.Drawing.Point(5, 58);
            this.panelSWR.Name = "panelSWR";
            this.panelSWR.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.panelSWR.Size = new System.Drawing.Size(544, 33);
            this.panelSWR.TabIndex = 32;
            // 
            // progressBarAmpSWR
            // 
            this.progressBarAmpSWR.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBarAmpSWR.Location = new System.Drawing.Point(86, 5);
            this.progressBarAmpSWR.Name = "progressBarAmpSWR";
            this.progressBarAmpSWR.Size = new System.Drawing.Size(458, 23);
            this.progressBarAmpSWR.TabIndex = 2;
            // 
            // labelAmpSWR
            // 
            this.labelAmpSWR.AutoSize = true;
            this.labelAmpSWR.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelAmpSWR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAmpSWR.Location = new System.Drawing.Point(0, 5);
            this.labelAmpSWR.Name = "labelAmpSWR";
            this.labelAmpSWR.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelAmpSWR.Size = new System.Drawing.Size(86, 19);
            this.labelAmpSWR.TabIndex = 3;
            this.labelAmpSWR.Text = "SWR: NO RF";
            // 
            // panelPWR
            // 
            this.panelPWR.AutoSize = true;
            this.panelPWR.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelPWR.Controls.Add(this.progressBarAmpPower);
            this.panelPWR.Controls.Add(this.labelAmpPower);
            this.panelPWR.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPWR.Location = new System.Drawing.Point(5, 30);
            this.panelPWR.Name = "panelPWR";
            this.panelPWR.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panelPWR.Size = new System.Drawing.Size(544, 28);
            this.panelPWR.TabIndex = 31;
            // 
            // progressBarAmpPower
            // 
            this.progressBarAmpPower.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBarAmpPower.Location = new System.Drawing.Point(74, 5);
            this.progressBarAmpPower.Maximum = 2000;
            this.progressBarAmpPower.Name = "progressBarAmpPower";
            this.progressBarAmpPower.Size = new System.Drawing.Size(470, 23);
            this.progressBarAmpPower.TabIndex = 0;
            // 
            // labelAmpPower
            // 
            this.labelAmpPower.AutoSize = true;
            this.labelAmpPower.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelAmpPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAmpPower.Location = new System.Drawing.Point(0, 5);
            this.labelAmpPower.Name = "labelAmpPower";
            this.labelAmpPower.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelAmpPower.Size = new System.Drawing.Size(74, 19);
            this.labelAmpPower.TabIndex = 1;
            this.labelAmpPower.Text = "Power: 0 W";
            // 
            // panelBUTTON
            // 
            this.panelBUTTON.AutoSize = true;
            this.panelBUTTON.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelBUTTON.Controls.Add(this.comboBoxAmpBand);
            this.panelBUTTON.Controls.Add(this.labelBand);
            this.panelBUTTON.Controls.Add(this.panelOP);
            this.panelBUTTON.Controls.Add(this.checkBoxAmpOperate);
            this.panelBUTTON.Controls.Add(this.checkBoxPWR);
            this.panelBUTTON.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBUTTON.Location = new System.Drawing.Point(5, 2);
            this.panelBUTTON.Name = "panelBUTTON";
            this.panelBUTTON.Size = new System.Drawing.Size(544, 28);
            this.panelBUTTON.TabIndex = 39;
            // 
            // comboBoxAmpBand
            // 
            this.comboBoxAmpBand.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxAmpBand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAmpBand.DropDownWidth = 213;
            this.comboBoxAmpBand.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxAmpBand.FormattingEnabled = true;
            this.comboBoxAmpBand.Items.AddRange(new object[] {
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
            this.comboBoxAmpBand.Location = new System.Drawing.Point(327, 0);
            this.comboBoxAmpBand.Name = "comboBoxAmpBand";
            this.comboBoxAmpBand.Size = new System.Drawing.Size(217, 28);
            this.comboBoxAmpBand.TabIndex = 2;
            this.comboBoxAmpBand.SelectedIndexChanged += new System.EventHandler(this.comboBoxAmpBand_SelectedIndexChanged);
            // 
            // labelBand
            // 
            this.labelBand.AutoSize = true;
            this.labelBand.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelBand.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBand.Location = new System.Drawing.Point(282, 0);
            this.labelBand.Name = "labelBand";
            this.labelBand.Padding = new System.Windows.Forms.Padding(6, 8, 0, 0);
            this.labelBand.Size = new System.Drawing.Size(45, 24);
            this.labelBand.TabIndex = 6;
            this.labelBand.Text = "Band";
            // 
            // panelOP
            // 
            this.panelOP.AutoSize = true;
            this.panelOP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelOP.Controls.Add(this.radioButtonStandby);
            this.panelOP.Controls.Add(this.radioButtonOperate);
            this.panelOP.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelOP.Location = new System.Drawing.Point(125, 0);
            this.panelOP.MinimumSize = new System.Drawing.Size(130, 0);
            this.panelOP.Name = "panelOP";
            this.panelOP.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.panelOP.Size = new System.Drawing.Size(157, 28);
            this.panelOP.TabIndex = 34;
            // 
            // radioButtonStandby
            // 
            this.radioButtonStandby.AutoCheck = false;
            this.radioButtonStandby.AutoSize = true;
            this.radioButtonStandby.Dock = System.Windows.Forms.DockStyle.Left;
            this.radioButtonStandby.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonStandby.Location = new System.Drawing.Point(82, 0);
            this.radioButtonStandby.Name = "radioButtonStandby";
            this.radioButtonStandby.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.radioButtonStandby.Size = new System.Drawing.Size(75, 28);
            this.radioButtonStandby.TabIndex = 10;
            this.radioButtonStandby.TabStop = true;
            this.radioButtonStandby.Text = "Standby";
            this.radioButtonStandby.UseVisualStyleBackColor = true;
            this.radioButtonStandby.Click += new System.EventHandler(this.radioButtonStandby_Clicked);
            // 
            // radioButtonOperate
            // 
            this.radioButtonOperate.AutoCheck = false;
            this.radioButtonOperate.AutoSize = true;
            this.radioButtonOperate.Dock = System.Windows.Forms.DockStyle.Left;
            this.radioButtonOperate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonOperate.Location = new System.Drawing.Point(8, 0);
            this.radioButtonOperate.Name = "radioButtonOperate";
            this.radioButtonOperate.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.radioButtonOperate.Size = new System.Drawing.Size(74, 28);
            this.radioButtonOperate.TabIndex = 9;
            this.radioButtonOperate.TabStop = true;
            this.radioButtonOperate.Text = "Operate";
            this.radioButtonOperate.UseVisualStyleBackColor = true;
            this.radioButtonOperate.Click += new System.EventHandler(this.radioButtonOperate_Clicked);
            // 
            // checkBoxAmpOperate
            // 
            this.checkBoxAmpOperate.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxAmpOperate.AutoCheck = false;
            this.checkBoxAmpOperate.AutoSize = true;
            this.checkBoxAmpOperate.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkBoxAmpOperate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxAmpOperate.Location = new System.Drawing.Point(55, 0);
            this.checkBoxAmpOperate.MinimumSize = new System.Drawing.Size(70, 0);
            this.checkBoxAmpOperate.Name = "checkBoxAmpOperate";
            this.checkBoxAmpOperate.Size = new System.Drawing.Size(70, 28);
            this.checkBoxAmpOperate.TabIndex = 3;
            this.checkBoxAmpOperate.Text = "Operate";
            this.checkBoxAmpOperate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxAmpOperate.UseVisualStyleBackColor = true;
            this.checkBoxAmpOperate.Click += new System.EventHandler(this.checkBoxAmpOperate_CheckedChanged);
            // 
            // checkBoxPWR
            // 
            this.checkBoxPWR.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxPWR.AutoCheck = false;
            this.checkBoxPWR.AutoSize = true;
            this.checkBoxPWR.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkBoxPWR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxPWR.Location = new System.Drawing.Point(0, 0);
            this.checkBoxPWR.Name = "checkBoxPWR";
            this.checkBoxPWR.Size = new System.Drawing.Size(55, 28);
            this.checkBoxPWR.TabIndex = 5;
            this.checkBoxPWR.Text = "Power";
            this.checkBoxPWR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxPWR.UseVisualStyleBackColor = true;
            this.checkBoxPWR.Click += new System.EventHandler(this.checkBoxPWR_CheckedChanged);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDirectConnect,
            this.toolStripButtonHost,
            this.toolStripButtonConnect,
            this.toolStripSeparator1,
            this.toolStripButtonDisconnect,
            this.toolStripSeparator2,
            this.toolStripButtonMiniMode,
            this.toolStripSeparator3,
            this.toolStripButtonMiniVertical,
            this.toolStripButtonAbout});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(554, 25);
            this.toolStrip.TabIndex = 39;
            this.toolStrip.Text = "toolStrip1";
            // 
            // toolStripDirectConnect
            // 
            this.toolStripDirectConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDirectConnect.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDirectConnect.Image")));
            this.toolStripDirectConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDirectConnect.Name = "toolStripDirectConnect";
            this.toolStripDirectConnect.Size = new System.Drawing.Size(87, 22);
            this.toolStripDirectConnect.Text = "Local Connect";
            this.toolStripDirectConnect.ToolTipText = "Local Connection";
            this.toolStripDirectConnect.Click += new System.EventHandler(this.toolStripDirectConnect_Click);
            // 
            // toolStripButtonHost
            // 
            this.toolStripButtonHost.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonHost.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonHost.Image")));
            this.toolStripButtonHost.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHost.Name = "toolStripButtonHost";
            this.toolStripButtonHost.Size = new System.Drawing.Size(80, 22);
            this.toolStripButtonHost.Text = "Host Remote";
            this.toolStripButtonHost.ToolTipText = "Setup Hosting (Server)";
            this.toolStripButtonHost.Click += new System.EventHandler(this.toolStripButtonHost_Click);
            // 
            // toolStripButtonConnect
            // 
            this.toolStripButtonConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonConnect.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonConnect.Image")));
            this.toolStripButtonConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonConnect.Name = "toolStripButtonConnect";
            this.toolStripButtonConnect.Size = new System.Drawing.Size(100, 22);
            this.toolStripButtonConnect.Text = "Connect Remote";
            this.toolStripButtonConnect.ToolTipText = "Connect to Remote Host (Client)";
            this.toolStripButtonConnect.Click += new System.EventHandler(this.toolStripButtonConnect_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonDisconnect
            // 
            this.toolStripButtonDisconnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonDisconnect.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDisconnect.Image")));
            this.toolStripButtonDisconnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDisconnect.Name = "toolStripButtonDisconnect";
            this.toolStripButtonDisconnect.Size = new System.Drawing.Size(70, 22);
            this.toolStripButtonDisconnect.Text = "Disconnect";
            this.toolStripButtonDisconnect.Click += new System.EventHandler(this.toolStripButtonDisconnect_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonMiniMode
            // 
            this.toolStripButtonMiniMode.AutoToolTip = false;
            this.toolStripButtonMiniMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonMiniMode.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMiniMode.Image")));
            this.toolStripButtonMiniMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMiniMode.Name = "toolStripButtonMiniMode";
            this.toolStripButtonMiniMode.Size = new System.Drawing.Size(63, 22);
            this.toolStripButtonMiniMode.Text = "Mini Horz";
            this.toolStripButtonMiniMode.Click += new System.EventHandler(this.toolStripButtonMiniMode_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonMiniVertical
            // 
            this.toolStripButtonMiniVertical.AutoToolTip = false;
            this.toolStripButtonMiniVertical.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonMiniVertical.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMiniVertical.Name = "toolStripButtonMiniVertical";
            this.toolStripButtonMiniVertical.Size = new System.Drawing.Size(76, 22);
            this.toolStripButtonMiniVertical.Text = "Mini Vertical";
            this.toolStripButtonMiniVertical.Click += new System.EventHandler(this.toolStripButtonMiniVertical_Click);
            // 
            // toolStripButtonAbout
            // 
            this.toolStripButtonAbout.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonAbout.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAbout.Image")));
            this.toolStripButtonAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAbout.Name = "toolStripButtonAbout";
            this.toolStripButtonAbout.Size = new System.Drawing.Size(44, 22);
            this.toolStripButtonAbout.Text = "About";
            this.toolStripButtonAbout.Click += new System.EventHandler(this.toolStripButtonAbout_Click);
            // 
            // timerBlinkFault
            // 
            this.timerBlinkFault.Enabled = true;
            this.timerBlinkFault.Interval = 500;
            this.timerBlinkFault.Tick += new System.EventHandler(this.timerBlinkFault_Tick);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(87, 17);
            this.toolStripStatusLabel1.Text = "ATU Pwr Limt:";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripStatusLabelMaxPwr
            // 
            this.toolStripStatusLabelMaxPwr.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelMaxPwr.Name = "toolStripStatusLabelMaxPwr";
            this.toolStripStatusLabelMaxPwr.Size = new System.Drawing.Size(27, 17);
            this.toolStripStatusLabelMaxPwr.Text = "0W";
            this.toolStripStatusLabelMaxPwr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(101, 17);
            this.toolStripStatusLabel2.Text = "Last Att Reason:";
            this.toolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripStatusLabelAttReason
            // 
            this.toolStripStatusLabelAttReason.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelAttReason.Name = "toolStripStatusLabelAttReason";
            this.toolStripStatusLabelAttReason.Size = new System.Drawing.Size(40, 17);
            this.toolStripStatusLabelAttReason.Text = "None";
            this.toolStripStatusLabelAttReason.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(72, 17);
            this.toolStripStatusLabel4.Text = "Fan Speed:";
            this.toolStripStatusLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripStatusLabelFanSpeed
            // 
            this.toolStripStatusLabelFanSpeed.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelFanSpeed.Name = "toolStripStatusLabelFanSpeed";
            this.toolStripStatusLabelFanSpeed.Size = new System.Drawing.Size(15, 17);
            this.toolStripStatusLabelFanSpeed.Text = "0";
            this.toolStripStatusLabelFanSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelBanner,
            this.toolStripStatusLabel1,
            this.toolStripStatusLabelMaxPwr,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabelAttReason,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabelFanSpeed,
            this.toolStripStatusLabel5});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.statusStrip1.Location = new System.Drawing.Point(0, 319);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(554, 22);
            this.statusStrip1.TabIndex = 40;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelBanner
            // 
            this.toolStripStatusLabelBanner.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelBanner.Name = "toolStripStatusLabelBanner";
            this.toolStripStatusLabelBanner.Size = new System.Drawing.Size(65, 17);
            this.toolStripStatusLabelBanner.Text = "DRALAREL";
            this.toolStripStatusLabelBanner.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(0, 0);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(554, 341);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panelControls);
            this.Controls.Add(this.toolStrip);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(2048, 380);
            this.MinimumSize = new System.Drawing.Size(570, 380);
            this.Name = "MainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "KPA1500 Remote by Dralarel® (Not Connected)";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.VisibleChanged += new System.EventHandler(this.MainForm_VisibleChanged);
            this.panelControls.ResumeLayout(false);
            this.panelControls.PerformLayout();
            this.panelTUNER.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelFaults.ResumeLayout(false);
            this.panelFaults.PerformLayout();
            this.panelFAN.ResumeLayout(false);
            this.panelFAN.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAmpFanSpeed)).EndInit();
            this.panelTEMP.ResumeLayout(false);
            this.panelTEMP.PerformLayout();
            this.panelVOLT.ResumeLayout(false);
            this.panelVOLT.PerformLayout();
            this.panelCURR.ResumeLayout(false);
            this.panelCURR.PerformLayout();
            this.panelSWR.ResumeLayout(false);
            this.panelSWR.PerformLayout();
            this.panelPWR.ResumeLayout(false);
            this.panelPWR.PerformLayout();
            this.panelBUTTON.ResumeLayout(false);
            this.panelBUTTON.PerformLayout();
            this.panelOP.ResumeLayout(false);
            this.panelOP.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Panel panelControls;
        private System.Windows.Forms.Panel panelFAN;
        private System.Windows.Forms.TrackBar trackBarAmpFanSpeed;
        private System.Windows.Forms.Label labelAmpFanSpeed;
        private System.Windows.Forms.Panel panelTEMP;
        private ProgressBarEx progressBarAmpTemp;
        private System.Windows.Forms.Label labelAmpTemp;
        private System.Windows.Forms.Panel panelVOLT;
        private ProgressBarEx progressBarAmpVoltage;
        private System.Windows.Forms.Label labelAmpVoltage;
        private System.Windows.Forms.Panel panelCURR;
        private ProgressBarEx progressBarAmpCurrent;
        private System.Windows.Forms.Label labelAmpCurrent;
        private System.Windows.Forms.Panel panelSWR;
        private ProgressBarEx progressBarAmpSWR;
        private System.Windows.Forms.Label labelAmpSWR;
        private System.Windows.Forms.Panel panelPWR;
        private ProgressBarEx progressBarAmpPower;
        private System.Windows.Forms.Label labelAmpPower;
        private System.Windows.Forms.Panel panelBUTTON;
        private System.Windows.Forms.ComboBox comboBoxAmpBand;
        private System.Windows.Forms.Label labelBand;
        private System.Windows.Forms.Panel panelOP;
        private System.Windows.Forms.RadioButton radioButtonStandby;
        private System.Windows.Forms.RadioButton radioButtonOperate;
        private System.Windows.Forms.CheckBox checkBoxAmpOperate;
        private System.Windows.Forms.CheckBox checkBoxPWR;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonHost;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonConnect;
        private System.Windows.Forms.ToolStripButton toolStripButtonDisconnect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonMiniMode;
        private System.Windows.Forms.ToolStripButton toolStripButtonMiniVertical;
        private System.Windows.Forms.Panel panelTUNER;
        private System.Windows.Forms.RadioButton radioButtonAnt2;
        private System.Windows.Forms.RadioButton radioButtonAnt1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox checkBoxTune;
        private System.Windows.Forms.Panel panelFaults;
        private System.Windows.Forms.TextBox textBoxAmpFaults;
        private System.Windows.Forms.Button buttonAmpClearFaults;
        private System.Windows.Forms.ToolStripButton toolStripButtonAbout;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.CheckBox checkBoxATU;
        private System.Windows.Forms.CheckBox checkBoxATUByp;
        private System.Windows.Forms.ToolStripButton toolStripDirectConnect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer timerBlinkFault;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMaxPwr;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelAttReason;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelFanSpeed;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.CheckBox checkBoxOnTop;
        private System.Windows.Forms.Button ButtonPF1;
        private System.Windows.Forms.Button ButtonPF2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelBanner;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
    }
}
