/*
 * A Windows Forms front end that drives one DT305Lib device object and writes every result and
 * device event into the log text box. Connect opens a modal picker that runs a device search and
 * returns a chosen name, which is then passed to ConnectByName. A successful Login enables the
 * grpLoginLevel group holding the drawer commands and settings; a successful Logout or a
 * ConnectionStatusChanged(false) event disables it again. Get handlers treat an empty ErrorMessage
 * as success before copying the value into a control, while Set handlers log the returned result
 * together with ErrorMessage. Messages from library threads reach the UI through NotifyUser, which
 * marshals onto the UI thread.
 */
using System;
using System.Collections.Generic;
using io.DT305;
using System.Windows.Forms;

namespace DT305Demo
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The single library instance shared by every handler for the form's lifetime; the
        /// designer's Dispose disposes it and sets it to null, so no handler may touch it after the
        /// form is disposed.
        /// </summary>
        DT305Lib _dt305 = new DT305Lib();

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event subscriptions are made here rather than in the constructor, so the form's handle
        /// exists before any library event can be marshalled to it through Invoke or BeginInvoke.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            var asmName = System.Reflection.Assembly.GetExecutingAssembly().GetName();
            // The title takes the form "<assembly name> V<assembly version>".
            Text = $"{asmName.Name} V{asmName.Version}";

            NotifyUser("");

            _dt305.DrawerStatusChanged += Dt305_DrawerStatusChanged;
            _dt305.OpenAlert += Dt305_UnexpectedOpening;
            _dt305.OpenReminding += Dt305_CloseDrawerReminding;
            _dt305.ConnectionStatusChanged += Dt305_ConnectionStatusChanged;
        }

        /// <summary>
        /// Writes a message to the UI text box.
        /// </summary>
        /// <param name="strMessage">Message to be written. If it's not, just clear the content.</param>
        public void NotifyUser(string strMessage)
        {
            // Library events may arrive on a worker thread; Invoke runs the same method on the UI
            // thread and blocks the caller until the text has been written.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(NotifyUser), strMessage);
                return;
            }

            // An empty string is the clear signal, so an empty line cannot be logged; a null
            // message is not equal to string.Empty and appends just a line break.
            if (strMessage == string.Empty)
                txtLog.Text = "";
            else
            {
                // Each append reassigns the whole Text, so the log grows until Clear is pressed.
                txtLog.Text += strMessage + "\r\n";
            }
        }

        /// <summary>
        /// Being async void, this method reports its errors only through the catch below; the
        /// IsConnected guard makes repeated clicks do nothing once a connection exists.
        /// </summary>
        private async void btnConnect_Click(object sender, EventArgs e)
        {
            if (_dt305.IsConnected)
                return;

            try
            {
                // An empty name means the picker was closed without a choice, or that selection
                // threw before a name was read.
                var targetName = SelectConnectionTarget();
                if (targetName != "")
                {
                    Cursor = Cursors.WaitCursor;
                    // The 5000 is passed through unchanged; on a false result ErrorMessage
                    // supplies the reason shown in the log.
                    bool connectionOK = await _dt305.ConnectByName(targetName, 5000);
                    NotifyUser(connectionOK ? "Connect to DT305." :
                                              "Fail to Connect: [" + _dt305.ErrorMessage + "]");
                    return;
                }
                else
                {
                    NotifyUser("Cancel.");
                }
                return;

            }
            catch (Exception ex)
            {
                NotifyUser("[ERR] " + ex.Message);
            }
            finally
            {
                // Runs on every path, including the early returns inside try, so the wait cursor
                // is always reset.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the picker modally and blocks until it closes, returning its SelectedString, or ""
        /// if an exception occurred first.
        /// </summary>
        private string SelectConnectionTarget()
        {
            string selected = "";
            var deviceInfos = new Dictionary<string, string>();
            using (var fm = new OptionsForm(deviceInfos))
            {
                try
                {
                    // The filter is set before searching starts, so the search uses this name
                    // filter.
                    _dt305.FilterDeviceName = "DT305";

                    // The dialog's handler is attached before the dialog opens and detached in
                    // finally, so updates stop reaching the form once it is disposed by the using
                    // block.
                    _dt305.SearchingDeviceStatusUpdated += fm.OptionsForm_SearchingDeviceStatusUpdated;
                    // Searching starts only after the dialog is shown, so status updates arrive at
                    // a visible form that can display them.
                    fm.Shown += (obj, e) =>
                    {
                        fm.Text += " - BLE";
                        _dt305.StartSearchingDevices();
                    };

                    fm.ShowDialog();
                    selected = fm.SelectedString;
                }
                catch (Exception ex)
                {
                    NotifyUser("[ERR] " + ex.Message);
                }
                finally
                {
                    _dt305.SearchingDeviceStatusUpdated -= fm.OptionsForm_SearchingDeviceStatusUpdated;
                    // Stopping here ends the search whether the dialog closed normally or an
                    // exception was thrown.
                    _dt305.StopSearchingDevices();
                }
            }
            return selected;
        }

        /// <summary>
        /// BeginInvoke queues the call without blocking the raising thread, unlike the Invoke in
        /// NotifyUser, and re-enters this method on the UI thread with the same status.
        /// </summary>
        private void Dt305_ConnectionStatusChanged(bool status)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ConnectionStatusChangedHandler(Dt305_ConnectionStatusChanged), status);
                return;
            }

            NotifyUser($"[event] ConnectionStatusChanged: {status}");

            // Only a disconnect changes the UI here; reconnecting does not re-enable the group, so
            // a new Login is needed.
            if (!status)
            {
                grpLoginLevel.Enabled = false;
            }
        }

        /// <summary>
        /// Raised through the library's OpenReminding event; NotifyUser handles the thread
        /// marshalling.
        /// </summary>
        private void Dt305_CloseDrawerReminding(object sender, EventArgs e)
        {
            NotifyUser("[event] CloseDrawerReminding.");
        }

        /// <summary>
        /// Raised through the library's OpenAlert event.
        /// </summary>
        private void Dt305_UnexpectedOpening(object sender, EventArgs e)
        {
            NotifyUser("[event] UnexpectedOpening.");
        }

        private void Dt305_DrawerStatusChanged(EDrawerStatus status)
        {
            NotifyUser($"[event] DrawerStatusChanged: {status}");
        }

        /// <summary>
        /// The boolean result of the command is logged as True or False.
        /// </summary>
        private async void btnOpenDrawer_Click(object sender, EventArgs e)
        {
            bool ret = await _dt305.OpenDrawer();
            NotifyUser($"Open the drawer: [{ret}]");
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            NotifyUser("");
        }

        /// <summary>
        /// Same pattern as the other query handlers: show the wait cursor, await the device call,
        /// log the result, and restore the cursor in finally.
        /// </summary>
        private async void btnGetFwVer_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var info = await _dt305.GetFirmewareVersion();
                NotifyUser($"FW name: [{info.Name}], ver: [{info.Version}]");

                return;
            }
            catch (Exception ex)
            {
                NotifyUser("[ERR] " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private async void btnGetDrawerStatus_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var status = await _dt305.GetDrawerStatus();
                NotifyUser($"status: [{status}]");

                return;
            }
            catch (Exception ex)
            {
                NotifyUser("[ERR] " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private async void btnGetOpendCounter_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var cnt = await _dt305.GetOpenedCounter();
                NotifyUser($"counter: [{cnt}]");

                return;
            }
            catch (Exception ex)
            {
                NotifyUser("[ERR] " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Logs the product name and login state reported by the device in a single line.
        /// </summary>
        private async void btnPolling_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var state = await _dt305.PollingDevice();
                NotifyUser($"Product name: [{state.ProductName}], Login state: [{state.LoginState}]");

                return;
            }
            catch (Exception ex)
            {
                NotifyUser("[ERR] " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private async void btnResetCounter_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                bool ret = await _dt305.ResetOpenCounter();
                // ErrorMessage is appended whatever the result, so the log shows the library's
                // text next to the boolean.
                NotifyUser($"Reset counter: [{ret}] {_dt305.ErrorMessage}");

                return;
            }
            catch (Exception ex)
            {
                NotifyUser("[ERR] " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The group is enabled only when Login returns true; the password text box is limited to
        /// four characters by the designer.
        /// </summary>
        private async void btnLogin_Click(object sender, EventArgs e)
        {
            bool ret = await _dt305.Login(txtPwd.Text);
            NotifyUser($"Login: [{ret}] {_dt305.ErrorMessage}");

            grpLoginLevel.Enabled = ret;
        }

        private async void btnLogout_Click(object sender, EventArgs e)
        {
            bool ret = await _dt305.Logout();
            NotifyUser($"Logout: [{ret}] {_dt305.ErrorMessage}");

            // A successful logout disables the group; a failed one leaves it enabled.
            grpLoginLevel.Enabled = !ret;
        }

        /// <summary>
        /// The designer creates this button disabled, and this file never changes its Enabled
        /// state.
        /// </summary>
        private async void btnSetPassword_Click(object sender, EventArgs e)
        {
            bool ret = await _dt305.SetPassword(txtNewPwd.Text);
            NotifyUser($"SetPassword: [{ret}] {_dt305.ErrorMessage}");
        }


        private async void btnGetSensorType_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var ret = await _dt305.GetSensorType();
                // Success is judged by an empty ErrorMessage rather than by the returned value,
                // and the radio buttons change only on success.
                if (_dt305.ErrorMessage == "")
                {
                    NotifyUser($"Get SensorType = [{ret}]");
                    // Any value other than NormalOpen selects Normal Close.
                    if (ret == ESensorType.NormalOpen)
                    {
                        rbtnNormalOpen.Checked = true;
                    }
                    else
                    {
                        rbtnNormalClose.Checked = true;
                    }
                }
                else
                {
                    NotifyUser("GetSetting error: [" + _dt305.ErrorMessage + "]");
                }

                return;

            }
            catch (Exception ex)
            {
                NotifyUser("[ERR] " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private async void btnSetSensorType_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Both radio buttons sit in the same group box, so exactly one is checked; Normal
                // Open is checked by default.
                var sensorType = (rbtnNormalOpen.Checked) ? ESensorType.NormalOpen : ESensorType.NormalClose;
                var ret = await _dt305.SetSensorType(sensorType);
                NotifyUser($"SetSetting: SensorType = [{sensorType}], Result: [{ret}] {_dt305.ErrorMessage}");

                return;
            }
            catch (Exception ex)
            {
                NotifyUser("[ERR] " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private async void btnGetSensorExisted_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var ret = await _dt305.GetWithSensor();
                // As with the sensor type, the checkbox is updated only when ErrorMessage is
                // empty.
                if (_dt305.ErrorMessage == "")
                {
                    NotifyUser($"Get SensorEnabled = [{ret}]");
                    chkWithSensor.Checked = ret;
                }
                else
                {
                    NotifyUser("GetSetting error: [" + _dt305.ErrorMessage + "]");
                }
                return;
            }
            catch (Exception ex)
            {
                NotifyUser("[ERR] " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private async void btnSetSensorExisted_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var ret = await _dt305.SetWithSensor(chkWithSensor.Checked);
                NotifyUser($"Set WithSensor = [{chkWithSensor.Checked}], Result: [{ret}] {_dt305.ErrorMessage}");

                return;
            }
            catch (Exception ex)
            {
                NotifyUser("[ERR] " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private async void btnGetAlertEnabled_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var ret = await _dt305.GetAlertEnabled();
                if (_dt305.ErrorMessage == "")
                {
                    NotifyUser($"Get AlerEnabled = [{ret}]");
                    chkAlertEnabled.Checked = ret;
                }
                else
                {
                    NotifyUser("GetSetting error: [" + _dt305.ErrorMessage + "]");
                }
                return;
            }
            catch (Exception ex)
            {
                NotifyUser("[ERR] " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private async void btnSetAlertEnabled_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var ret = await _dt305.SetAlertEnabled(chkAlertEnabled.Checked);
                NotifyUser($"Set AlerEnabled = [{chkAlertEnabled.Checked}], Result: [{ret}] {_dt305.ErrorMessage}");

                return;
            }
            catch (Exception ex)
            {
                NotifyUser("[ERR] " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private async void btnGetAlertTimeout_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var ret = await _dt305.GetAlertTimeout();
                if (_dt305.ErrorMessage == "")
                {
                    NotifyUser($"Get AlerTimeout = [{ret.RawValue}]");
                    // Setting Value raises ValueChanged when the value differs, which refreshes
                    // the seconds label next to the control.
                    numAlertTimeout.Value = ret.RawValue;
                }
                else
                {
                    NotifyUser("GetSetting error: [" + _dt305.ErrorMessage + "]");
                }
                return;
            }
            catch (Exception ex)
            {
                NotifyUser("[ERR] " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private async void btnSetAlertTimeout_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The designer limits this control to 0 to 255, so the byte cast cannot overflow.
                var ret = await _dt305.SetAlertTimeout((byte)numAlertTimeout.Value);
                NotifyUser($"Set AlertTimeout = [{numAlertTimeout.Value}], Result: [{ret}] {_dt305.ErrorMessage}");

                return;
            }
            catch (Exception ex)
            {
                NotifyUser("[ERR] " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private async void btnGetOpenRemindTimeout_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var ret = await _dt305.GetOpenRemindTimeout();
                if (_dt305.ErrorMessage == "")
                {
                    NotifyUser($"Get OpenRemindTimeout = [{ret.RawValue}]");
                    // Assigning the raw value here refreshes lblOpenRemindTimeout through
                    // numOpenRemindTimeout_ValueChanged when the value changes.
                    numOpenRemindTimeout.Value = ret.RawValue;
                }
                else
                {
                    NotifyUser("GetSetting error: [" + _dt305.ErrorMessage + "]");
                }
                return;
            }
            catch (Exception ex)
            {
                NotifyUser("[ERR] " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private async void btnSetOpenRemindTimeout_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var ret = await _dt305.SetOpenRemindTimeout((byte)numOpenRemindTimeout.Value);
                NotifyUser($"Set OpenRemindTimeout = [{numOpenRemindTimeout.Value}], Result: [{ret}] {_dt305.ErrorMessage}");

                return;
            }
            catch (Exception ex)
            {
                NotifyUser("[ERR] " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The conversion from raw value to seconds is left to AlertTimeout.ValueInSecond, so this
        /// label always uses the library's mapping.
        /// </summary>
        private void numAlertTimeout_ValueChanged(object sender, EventArgs e)
        {
            var timeout = new AlertTimeout()
            {
                RawValue = (byte)numAlertTimeout.Value,
            };
            lblAlertTimeout.Text = $"= {timeout.ValueInSecond} sec";
        }

        /// <summary>
        /// Uses the library's own conversion, so the label stays consistent with what
        /// SetOpenRemindTimeout sends.
        /// </summary>
        private void numOpenRemindTimeout_ValueChanged(object sender, EventArgs e)
        {
            var timeout = new OpenRemindTimeout()
            {
                RawValue = (byte)numOpenRemindTimeout.Value,
            };
            lblOpenRemindTimeout.Text = $"= {timeout.ValueInSecond} sec";
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disconnects only when connected; the library object itself is disposed later in
            // Dispose.
            if (_dt305.IsConnected)
                _dt305.Disconnect();
        }

        private void btnCloseConnection_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // No IsConnected check is made here; if the library raises
                // ConnectionStatusChanged(false), that handler disables the login group.
                _dt305.Disconnect();
            }
            catch (Exception ex)
            {
                NotifyUser("[ERR] " + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
