namespace DT305Demo
{
    partial class Form1
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _dt305.Dispose();
                _dt305 = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnCloseConnection = new System.Windows.Forms.Button();
            this.btnGetFwVer = new System.Windows.Forms.Button();
            this.btnOpenDrawer = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnGetDrawerStatus = new System.Windows.Forms.Button();
            this.btnGetOpendCounter = new System.Windows.Forms.Button();
            this.btnPolling = new System.Windows.Forms.Button();
            this.btnResetCounter = new System.Windows.Forms.Button();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnLogout = new System.Windows.Forms.Button();
            this.btnSetPassword = new System.Windows.Forms.Button();
            this.btnSetSensorType = new System.Windows.Forms.Button();
            this.btnGetSensorType = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpLoginLevel = new System.Windows.Forms.GroupBox();
            this.txtNewPwd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnGetOpenRemindTimeout = new System.Windows.Forms.Button();
            this.btnSetOpenRemindTimeout = new System.Windows.Forms.Button();
            this.numOpenRemindTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblOpenRemindTimeout = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnGetAlertTimeout = new System.Windows.Forms.Button();
            this.btnSetAlertTimeout = new System.Windows.Forms.Button();
            this.chkAlertEnabled = new System.Windows.Forms.CheckBox();
            this.btnGetAlertEnabled = new System.Windows.Forms.Button();
            this.btnSetAlertEnabled = new System.Windows.Forms.Button();
            this.lblAlertTimeout = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numAlertTimeout = new System.Windows.Forms.NumericUpDown();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkWithSensor = new System.Windows.Forms.CheckBox();
            this.btnSetSensorExisted = new System.Windows.Forms.Button();
            this.btnGetSensorExisted = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbtnNormalOpen = new System.Windows.Forms.RadioButton();
            this.rbtnNormalClose = new System.Windows.Forms.RadioButton();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.grpLoginLevel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOpenRemindTimeout)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAlertTimeout)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(13, 13);
            this.btnConnect.Margin = new System.Windows.Forms.Padding(4);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(128, 44);
            this.btnConnect.TabIndex = 0;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnCloseConnection
            // 
            this.btnCloseConnection.Location = new System.Drawing.Point(149, 13);
            this.btnCloseConnection.Margin = new System.Windows.Forms.Padding(4);
            this.btnCloseConnection.Name = "btnCloseConnection";
            this.btnCloseConnection.Size = new System.Drawing.Size(128, 44);
            this.btnCloseConnection.TabIndex = 13;
            this.btnCloseConnection.Text = "Disconnect";
            this.btnCloseConnection.UseVisualStyleBackColor = true;
            this.btnCloseConnection.Click += new System.EventHandler(this.btnCloseConnection_Click);
            // 
            // btnGetFwVer
            // 
            this.btnGetFwVer.Location = new System.Drawing.Point(448, 87);
            this.btnGetFwVer.Margin = new System.Windows.Forms.Padding(4);
            this.btnGetFwVer.Name = "btnGetFwVer";
            this.btnGetFwVer.Size = new System.Drawing.Size(128, 44);
            this.btnGetFwVer.TabIndex = 4;
            this.btnGetFwVer.Text = "Fw Verion";
            this.btnGetFwVer.UseVisualStyleBackColor = true;
            this.btnGetFwVer.Click += new System.EventHandler(this.btnGetFwVer_Click);
            // 
            // btnOpenDrawer
            // 
            this.btnOpenDrawer.BackColor = System.Drawing.SystemColors.Control;
            this.btnOpenDrawer.Location = new System.Drawing.Point(33, 88);
            this.btnOpenDrawer.Margin = new System.Windows.Forms.Padding(4);
            this.btnOpenDrawer.Name = "btnOpenDrawer";
            this.btnOpenDrawer.Size = new System.Drawing.Size(128, 44);
            this.btnOpenDrawer.TabIndex = 3;
            this.btnOpenDrawer.Text = "Open Drawer";
            this.btnOpenDrawer.UseVisualStyleBackColor = true;
            this.btnOpenDrawer.Click += new System.EventHandler(this.btnOpenDrawer_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.Location = new System.Drawing.Point(538, 0);
            this.btnClear.Margin = new System.Windows.Forms.Padding(4);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(60, 26);
            this.btnClear.TabIndex = 14;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnGetDrawerStatus
            // 
            this.btnGetDrawerStatus.BackColor = System.Drawing.SystemColors.Control;
            this.btnGetDrawerStatus.Location = new System.Drawing.Point(33, 36);
            this.btnGetDrawerStatus.Margin = new System.Windows.Forms.Padding(4);
            this.btnGetDrawerStatus.Name = "btnGetDrawerStatus";
            this.btnGetDrawerStatus.Size = new System.Drawing.Size(128, 44);
            this.btnGetDrawerStatus.TabIndex = 5;
            this.btnGetDrawerStatus.Text = "Drawer status";
            this.btnGetDrawerStatus.UseVisualStyleBackColor = true;
            this.btnGetDrawerStatus.Click += new System.EventHandler(this.btnGetDrawerStatus_Click);
            // 
            // btnGetOpendCounter
            // 
            this.btnGetOpendCounter.BackColor = System.Drawing.SystemColors.Control;
            this.btnGetOpendCounter.Location = new System.Drawing.Point(169, 36);
            this.btnGetOpendCounter.Margin = new System.Windows.Forms.Padding(4);
            this.btnGetOpendCounter.Name = "btnGetOpendCounter";
            this.btnGetOpendCounter.Size = new System.Drawing.Size(128, 44);
            this.btnGetOpendCounter.TabIndex = 8;
            this.btnGetOpendCounter.Text = "Opened Counter";
            this.btnGetOpendCounter.UseVisualStyleBackColor = true;
            this.btnGetOpendCounter.Click += new System.EventHandler(this.btnGetOpendCounter_Click);
            // 
            // btnPolling
            // 
            this.btnPolling.Location = new System.Drawing.Point(312, 87);
            this.btnPolling.Margin = new System.Windows.Forms.Padding(4);
            this.btnPolling.Name = "btnPolling";
            this.btnPolling.Size = new System.Drawing.Size(128, 44);
            this.btnPolling.TabIndex = 1;
            this.btnPolling.Text = "Polling";
            this.btnPolling.UseVisualStyleBackColor = true;
            this.btnPolling.Click += new System.EventHandler(this.btnPolling_Click);
            // 
            // btnResetCounter
            // 
            this.btnResetCounter.BackColor = System.Drawing.SystemColors.Control;
            this.btnResetCounter.Location = new System.Drawing.Point(169, 88);
            this.btnResetCounter.Margin = new System.Windows.Forms.Padding(4);
            this.btnResetCounter.Name = "btnResetCounter";
            this.btnResetCounter.Size = new System.Drawing.Size(128, 44);
            this.btnResetCounter.TabIndex = 11;
            this.btnResetCounter.Text = "Reset Counter";
            this.btnResetCounter.UseVisualStyleBackColor = true;
            this.btnResetCounter.Click += new System.EventHandler(this.btnResetCounter_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(40, 102);
            this.btnLogin.Margin = new System.Windows.Forms.Padding(4);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(128, 29);
            this.btnLogin.TabIndex = 2;
            this.btnLogin.Text = "Login";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnLogout
            // 
            this.btnLogout.BackColor = System.Drawing.SystemColors.Control;
            this.btnLogout.Location = new System.Drawing.Point(176, 87);
            this.btnLogout.Margin = new System.Windows.Forms.Padding(4);
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.Size = new System.Drawing.Size(128, 44);
            this.btnLogout.TabIndex = 7;
            this.btnLogout.Text = "Logout";
            this.btnLogout.UseVisualStyleBackColor = true;
            this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
            // 
            // btnSetPassword
            // 
            this.btnSetPassword.BackColor = System.Drawing.SystemColors.Control;
            this.btnSetPassword.Enabled = false;
            this.btnSetPassword.Location = new System.Drawing.Point(379, 51);
            this.btnSetPassword.Margin = new System.Windows.Forms.Padding(4);
            this.btnSetPassword.Name = "btnSetPassword";
            this.btnSetPassword.Size = new System.Drawing.Size(128, 29);
            this.btnSetPassword.TabIndex = 10;
            this.btnSetPassword.Text = "Set Password";
            this.btnSetPassword.UseVisualStyleBackColor = true;
            this.btnSetPassword.Click += new System.EventHandler(this.btnSetPassword_Click);
            // 
            // btnSetSensorType
            // 
            this.btnSetSensorType.BackColor = System.Drawing.SystemColors.Control;
            this.btnSetSensorType.Location = new System.Drawing.Point(347, 20);
            this.btnSetSensorType.Margin = new System.Windows.Forms.Padding(4);
            this.btnSetSensorType.Name = "btnSetSensorType";
            this.btnSetSensorType.Size = new System.Drawing.Size(80, 32);
            this.btnSetSensorType.TabIndex = 9;
            this.btnSetSensorType.Text = "Set";
            this.btnSetSensorType.UseVisualStyleBackColor = true;
            this.btnSetSensorType.Click += new System.EventHandler(this.btnSetSensorType_Click);
            // 
            // btnGetSensorType
            // 
            this.btnGetSensorType.BackColor = System.Drawing.SystemColors.Control;
            this.btnGetSensorType.Location = new System.Drawing.Point(259, 20);
            this.btnGetSensorType.Margin = new System.Windows.Forms.Padding(4);
            this.btnGetSensorType.Name = "btnGetSensorType";
            this.btnGetSensorType.Size = new System.Drawing.Size(80, 33);
            this.btnGetSensorType.TabIndex = 6;
            this.btnGetSensorType.Text = "Get";
            this.btnGetSensorType.UseVisualStyleBackColor = true;
            this.btnGetSensorType.Click += new System.EventHandler(this.btnGetSensorType_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpLoginLevel);
            this.panel1.Controls.Add(this.txtPwd);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnConnect);
            this.panel1.Controls.Add(this.btnCloseConnection);
            this.panel1.Controls.Add(this.btnGetFwVer);
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.btnLogout);
            this.panel1.Controls.Add(this.btnLogin);
            this.panel1.Controls.Add(this.btnPolling);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(598, 739);
            this.panel1.TabIndex = 16;
            // 
            // grpLoginLevel
            // 
            this.grpLoginLevel.Controls.Add(this.btnGetDrawerStatus);
            this.grpLoginLevel.Controls.Add(this.txtNewPwd);
            this.grpLoginLevel.Controls.Add(this.btnResetCounter);
            this.grpLoginLevel.Controls.Add(this.label2);
            this.grpLoginLevel.Controls.Add(this.btnGetOpendCounter);
            this.grpLoginLevel.Controls.Add(this.btnSetPassword);
            this.grpLoginLevel.Controls.Add(this.btnOpenDrawer);
            this.grpLoginLevel.Controls.Add(this.groupBox1);
            this.grpLoginLevel.Enabled = false;
            this.grpLoginLevel.Location = new System.Drawing.Point(43, 150);
            this.grpLoginLevel.Name = "grpLoginLevel";
            this.grpLoginLevel.Size = new System.Drawing.Size(533, 577);
            this.grpLoginLevel.TabIndex = 22;
            this.grpLoginLevel.TabStop = false;
            this.grpLoginLevel.Text = "Login Level";
            // 
            // txtNewPwd
            // 
            this.txtNewPwd.Location = new System.Drawing.Point(446, 24);
            this.txtNewPwd.MaxLength = 4;
            this.txtNewPwd.Name = "txtNewPwd";
            this.txtNewPwd.Size = new System.Drawing.Size(60, 27);
            this.txtNewPwd.TabIndex = 20;
            this.txtNewPwd.Text = "0000";
            this.txtNewPwd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(378, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 16);
            this.label2.TabIndex = 21;
            this.label2.Text = "New pwd";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new System.Drawing.Point(26, 151);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(481, 363);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Cash Drawer Settings";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btnGetOpenRemindTimeout);
            this.groupBox5.Controls.Add(this.btnSetOpenRemindTimeout);
            this.groupBox5.Controls.Add(this.numOpenRemindTimeout);
            this.groupBox5.Controls.Add(this.lblOpenRemindTimeout);
            this.groupBox5.Location = new System.Drawing.Point(18, 278);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(442, 64);
            this.groupBox5.TabIndex = 22;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Open Remind Timeout";
            // 
            // btnGetOpenRemindTimeout
            // 
            this.btnGetOpenRemindTimeout.BackColor = System.Drawing.SystemColors.Control;
            this.btnGetOpenRemindTimeout.Location = new System.Drawing.Point(259, 20);
            this.btnGetOpenRemindTimeout.Margin = new System.Windows.Forms.Padding(4);
            this.btnGetOpenRemindTimeout.Name = "btnGetOpenRemindTimeout";
            this.btnGetOpenRemindTimeout.Size = new System.Drawing.Size(80, 33);
            this.btnGetOpenRemindTimeout.TabIndex = 30;
            this.btnGetOpenRemindTimeout.Text = "Get";
            this.btnGetOpenRemindTimeout.UseVisualStyleBackColor = true;
            this.btnGetOpenRemindTimeout.Click += new System.EventHandler(this.btnGetOpenRemindTimeout_Click);
            // 
            // btnSetOpenRemindTimeout
            // 
            this.btnSetOpenRemindTimeout.BackColor = System.Drawing.SystemColors.Control;
            this.btnSetOpenRemindTimeout.Location = new System.Drawing.Point(347, 20);
            this.btnSetOpenRemindTimeout.Margin = new System.Windows.Forms.Padding(4);
            this.btnSetOpenRemindTimeout.Name = "btnSetOpenRemindTimeout";
            this.btnSetOpenRemindTimeout.Size = new System.Drawing.Size(80, 33);
            this.btnSetOpenRemindTimeout.TabIndex = 31;
            this.btnSetOpenRemindTimeout.Text = "Set";
            this.btnSetOpenRemindTimeout.UseVisualStyleBackColor = true;
            this.btnSetOpenRemindTimeout.Click += new System.EventHandler(this.btnSetOpenRemindTimeout_Click);
            // 
            // numOpenRemindTimeout
            // 
            this.numOpenRemindTimeout.Location = new System.Drawing.Point(15, 26);
            this.numOpenRemindTimeout.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numOpenRemindTimeout.Name = "numOpenRemindTimeout";
            this.numOpenRemindTimeout.Size = new System.Drawing.Size(109, 27);
            this.numOpenRemindTimeout.TabIndex = 18;
            this.numOpenRemindTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numOpenRemindTimeout.ValueChanged += new System.EventHandler(this.numOpenRemindTimeout_ValueChanged);
            // 
            // lblOpenRemindTimeout
            // 
            this.lblOpenRemindTimeout.AutoSize = true;
            this.lblOpenRemindTimeout.Location = new System.Drawing.Point(130, 31);
            this.lblOpenRemindTimeout.Name = "lblOpenRemindTimeout";
            this.lblOpenRemindTimeout.Size = new System.Drawing.Size(60, 16);
            this.lblOpenRemindTimeout.TabIndex = 19;
            this.lblOpenRemindTimeout.Text = "= 10 sec";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnGetAlertTimeout);
            this.groupBox4.Controls.Add(this.btnSetAlertTimeout);
            this.groupBox4.Controls.Add(this.chkAlertEnabled);
            this.groupBox4.Controls.Add(this.btnGetAlertEnabled);
            this.groupBox4.Controls.Add(this.btnSetAlertEnabled);
            this.groupBox4.Controls.Add(this.lblAlertTimeout);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.numAlertTimeout);
            this.groupBox4.Location = new System.Drawing.Point(18, 158);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(442, 118);
            this.groupBox4.TabIndex = 30;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Alert";
            // 
            // btnGetAlertTimeout
            // 
            this.btnGetAlertTimeout.BackColor = System.Drawing.SystemColors.Control;
            this.btnGetAlertTimeout.Location = new System.Drawing.Point(259, 74);
            this.btnGetAlertTimeout.Margin = new System.Windows.Forms.Padding(4);
            this.btnGetAlertTimeout.Name = "btnGetAlertTimeout";
            this.btnGetAlertTimeout.Size = new System.Drawing.Size(80, 33);
            this.btnGetAlertTimeout.TabIndex = 28;
            this.btnGetAlertTimeout.Text = "Get";
            this.btnGetAlertTimeout.UseVisualStyleBackColor = true;
            this.btnGetAlertTimeout.Click += new System.EventHandler(this.btnGetAlertTimeout_Click);
            // 
            // btnSetAlertTimeout
            // 
            this.btnSetAlertTimeout.BackColor = System.Drawing.SystemColors.Control;
            this.btnSetAlertTimeout.Location = new System.Drawing.Point(347, 74);
            this.btnSetAlertTimeout.Margin = new System.Windows.Forms.Padding(4);
            this.btnSetAlertTimeout.Name = "btnSetAlertTimeout";
            this.btnSetAlertTimeout.Size = new System.Drawing.Size(80, 33);
            this.btnSetAlertTimeout.TabIndex = 29;
            this.btnSetAlertTimeout.Text = "Set";
            this.btnSetAlertTimeout.UseVisualStyleBackColor = true;
            this.btnSetAlertTimeout.Click += new System.EventHandler(this.btnSetAlertTimeout_Click);
            // 
            // chkAlertEnabled
            // 
            this.chkAlertEnabled.AutoSize = true;
            this.chkAlertEnabled.Location = new System.Drawing.Point(15, 27);
            this.chkAlertEnabled.Name = "chkAlertEnabled";
            this.chkAlertEnabled.Size = new System.Drawing.Size(105, 20);
            this.chkAlertEnabled.TabIndex = 23;
            this.chkAlertEnabled.Text = "Enable Alert";
            this.chkAlertEnabled.UseVisualStyleBackColor = true;
            // 
            // btnGetAlertEnabled
            // 
            this.btnGetAlertEnabled.BackColor = System.Drawing.SystemColors.Control;
            this.btnGetAlertEnabled.Location = new System.Drawing.Point(259, 20);
            this.btnGetAlertEnabled.Margin = new System.Windows.Forms.Padding(4);
            this.btnGetAlertEnabled.Name = "btnGetAlertEnabled";
            this.btnGetAlertEnabled.Size = new System.Drawing.Size(80, 33);
            this.btnGetAlertEnabled.TabIndex = 26;
            this.btnGetAlertEnabled.Text = "Get";
            this.btnGetAlertEnabled.UseVisualStyleBackColor = true;
            this.btnGetAlertEnabled.Click += new System.EventHandler(this.btnGetAlertEnabled_Click);
            // 
            // btnSetAlertEnabled
            // 
            this.btnSetAlertEnabled.BackColor = System.Drawing.SystemColors.Control;
            this.btnSetAlertEnabled.Location = new System.Drawing.Point(347, 20);
            this.btnSetAlertEnabled.Margin = new System.Windows.Forms.Padding(4);
            this.btnSetAlertEnabled.Name = "btnSetAlertEnabled";
            this.btnSetAlertEnabled.Size = new System.Drawing.Size(80, 33);
            this.btnSetAlertEnabled.TabIndex = 27;
            this.btnSetAlertEnabled.Text = "Set";
            this.btnSetAlertEnabled.UseVisualStyleBackColor = true;
            this.btnSetAlertEnabled.Click += new System.EventHandler(this.btnSetAlertEnabled_Click);
            // 
            // lblAlertTimeout
            // 
            this.lblAlertTimeout.AutoSize = true;
            this.lblAlertTimeout.Location = new System.Drawing.Point(130, 83);
            this.lblAlertTimeout.Name = "lblAlertTimeout";
            this.lblAlertTimeout.Size = new System.Drawing.Size(60, 16);
            this.lblAlertTimeout.TabIndex = 22;
            this.lblAlertTimeout.Text = "= 30 sec";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(95, 16);
            this.label6.TabIndex = 20;
            this.label6.Text = "Alert Timeout";
            // 
            // numAlertTimeout
            // 
            this.numAlertTimeout.Location = new System.Drawing.Point(15, 78);
            this.numAlertTimeout.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numAlertTimeout.Name = "numAlertTimeout";
            this.numAlertTimeout.Size = new System.Drawing.Size(109, 27);
            this.numAlertTimeout.TabIndex = 21;
            this.numAlertTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numAlertTimeout.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numAlertTimeout.ValueChanged += new System.EventHandler(this.numAlertTimeout_ValueChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkWithSensor);
            this.groupBox3.Controls.Add(this.btnSetSensorExisted);
            this.groupBox3.Controls.Add(this.btnGetSensorExisted);
            this.groupBox3.Location = new System.Drawing.Point(18, 92);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(442, 64);
            this.groupBox3.TabIndex = 29;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Sensor";
            // 
            // chkWithSensor
            // 
            this.chkWithSensor.AutoSize = true;
            this.chkWithSensor.Location = new System.Drawing.Point(15, 27);
            this.chkWithSensor.Name = "chkWithSensor";
            this.chkWithSensor.Size = new System.Drawing.Size(103, 20);
            this.chkWithSensor.TabIndex = 16;
            this.chkWithSensor.Text = "With Sensor";
            this.chkWithSensor.UseVisualStyleBackColor = true;
            // 
            // btnSetSensorExisted
            // 
            this.btnSetSensorExisted.BackColor = System.Drawing.SystemColors.Control;
            this.btnSetSensorExisted.Location = new System.Drawing.Point(347, 20);
            this.btnSetSensorExisted.Margin = new System.Windows.Forms.Padding(4);
            this.btnSetSensorExisted.Name = "btnSetSensorExisted";
            this.btnSetSensorExisted.Size = new System.Drawing.Size(80, 33);
            this.btnSetSensorExisted.TabIndex = 25;
            this.btnSetSensorExisted.Text = "Set";
            this.btnSetSensorExisted.UseVisualStyleBackColor = true;
            this.btnSetSensorExisted.Click += new System.EventHandler(this.btnSetSensorExisted_Click);
            // 
            // btnGetSensorExisted
            // 
            this.btnGetSensorExisted.BackColor = System.Drawing.SystemColors.Control;
            this.btnGetSensorExisted.Location = new System.Drawing.Point(259, 20);
            this.btnGetSensorExisted.Margin = new System.Windows.Forms.Padding(4);
            this.btnGetSensorExisted.Name = "btnGetSensorExisted";
            this.btnGetSensorExisted.Size = new System.Drawing.Size(80, 33);
            this.btnGetSensorExisted.TabIndex = 24;
            this.btnGetSensorExisted.Text = "Get";
            this.btnGetSensorExisted.UseVisualStyleBackColor = true;
            this.btnGetSensorExisted.Click += new System.EventHandler(this.btnGetSensorExisted_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbtnNormalOpen);
            this.groupBox2.Controls.Add(this.rbtnNormalClose);
            this.groupBox2.Controls.Add(this.btnGetSensorType);
            this.groupBox2.Controls.Add(this.btnSetSensorType);
            this.groupBox2.Location = new System.Drawing.Point(18, 26);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(442, 64);
            this.groupBox2.TabIndex = 28;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Sensor Type";
            // 
            // rbtnNormalOpen
            // 
            this.rbtnNormalOpen.AutoSize = true;
            this.rbtnNormalOpen.Checked = true;
            this.rbtnNormalOpen.Location = new System.Drawing.Point(15, 26);
            this.rbtnNormalOpen.Name = "rbtnNormalOpen";
            this.rbtnNormalOpen.Size = new System.Drawing.Size(111, 20);
            this.rbtnNormalOpen.TabIndex = 17;
            this.rbtnNormalOpen.TabStop = true;
            this.rbtnNormalOpen.Text = "Normal Open";
            this.rbtnNormalOpen.UseVisualStyleBackColor = true;
            // 
            // rbtnNormalClose
            // 
            this.rbtnNormalClose.AutoSize = true;
            this.rbtnNormalClose.Location = new System.Drawing.Point(136, 26);
            this.rbtnNormalClose.Name = "rbtnNormalClose";
            this.rbtnNormalClose.Size = new System.Drawing.Size(112, 20);
            this.rbtnNormalClose.TabIndex = 16;
            this.rbtnNormalClose.Text = "Normal Close";
            this.rbtnNormalClose.UseVisualStyleBackColor = true;
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(107, 75);
            this.txtPwd.MaxLength = 4;
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Size = new System.Drawing.Size(60, 27);
            this.txtPwd.TabIndex = 18;
            this.txtPwd.Text = "0000";
            this.txtPwd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 16);
            this.label1.TabIndex = 19;
            this.label1.Text = "Password";
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Location = new System.Drawing.Point(598, 0);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(440, 739);
            this.txtLog.TabIndex = 17;
            this.txtLog.WordWrap = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1038, 739);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Form1";
            this.Text = "DT305Demo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grpLoginLevel.ResumeLayout(false);
            this.grpLoginLevel.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOpenRemindTimeout)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAlertTimeout)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnCloseConnection;
        private System.Windows.Forms.Button btnGetFwVer;
        private System.Windows.Forms.Button btnOpenDrawer;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnGetDrawerStatus;
        private System.Windows.Forms.Button btnGetOpendCounter;
        private System.Windows.Forms.Button btnPolling;
        private System.Windows.Forms.Button btnResetCounter;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Button btnLogout;
        private System.Windows.Forms.Button btnSetPassword;
        private System.Windows.Forms.Button btnSetSensorType;
        private System.Windows.Forms.Button btnGetSensorType;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkWithSensor;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.TextBox txtNewPwd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox grpLoginLevel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnGetAlertEnabled;
        private System.Windows.Forms.Button btnSetAlertEnabled;
        private System.Windows.Forms.Button btnGetSensorExisted;
        private System.Windows.Forms.Button btnSetSensorExisted;
        private System.Windows.Forms.CheckBox chkAlertEnabled;
        private System.Windows.Forms.Label lblAlertTimeout;
        private System.Windows.Forms.NumericUpDown numAlertTimeout;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblOpenRemindTimeout;
        private System.Windows.Forms.NumericUpDown numOpenRemindTimeout;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btnGetOpenRemindTimeout;
        private System.Windows.Forms.Button btnSetOpenRemindTimeout;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnGetAlertTimeout;
        private System.Windows.Forms.Button btnSetAlertTimeout;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbtnNormalOpen;
        private System.Windows.Forms.RadioButton rbtnNormalClose;
    }
}
