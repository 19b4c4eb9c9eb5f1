/*
 * Talks to a Bluetooth LE device in four stages. A watcher finds the device by name, and GATT
 * service discovery binds a write characteristic and a notifying read characteristic. Each command
 * method writes an ASCII frame, then blocks on a thread-pool task until a reply arrives. Incoming
 * notifications are rebuilt in a shared stream into frames that start with 0x02 and end with '\r'.
 * Replies reach the waiting command through _repliedArgs and an AutoResetEvent, while '*' frames
 * raise the drawer, alert and remind events. Only one command can wait at a time, and ClearError
 * must run before each write.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using wup1;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Storage.Streams;


namespace io.DT305
{
    public partial class DT305Lib : IDisposable
    {
        private const int MillisecondsTimeoutConstant = 5_000;
        /// <summary>
        /// Password bytes beyond this count are dropped by Login and SetPassword, which leave four
        /// slots between the header and the trailing 0x0D.
        /// </summary>
        private const int PasswordMaxLengthConstant = 4;

        /// <summary>
        /// Static, so every instance shares this reassembly buffer; it holds a frame's bytes until
        /// a chunk ending in '\r' completes it, and both the notification handler and ClearError
        /// lock on it.
        /// </summary>
        private static MemoryStream _stream = new MemoryStream();
        /// <summary>
        /// Static lock shared by all instances; it serializes service discovery, GATT writes and
        /// disconnect so characteristics are not swapped while a write is in flight.
        /// </summary>
        private static readonly object _myLock = new object();
        /// <summary>
        /// Static count of waits in progress; WriteToDevice refuses to send while it is above zero,
        /// so commands from any instance cannot overlap their replies.
        /// </summary>
        private static int _waitReplyCount = 0;

        #region service and characteristic UUIDs
        /// <summary>
        /// 16-bit UUIDs expanded on the Bluetooth base UUID; TryExploreService looks up the service
        /// by this value, and the characteristic callback matches the other two.
        /// </summary>
        private readonly Guid ServiceUuidConstant = new Guid("0000FFF0-0000-1000-8000-00805F9B34FB");
        private readonly Guid ReadCharacteristicUuidConstant = new Guid("0000FFF1-0000-1000-8000-00805F9B34FB");
        private readonly Guid WriteCharacteristicUuidConstant = new Guid("0000FFF2-0000-1000-8000-00805F9B34FB");
        #endregion

        // Bluetooth related object
        private BleDevice _bleDevice;
        private BleDeviceWatcher _watcher;
        /// <summary>
        /// Struct held by value; UnloadGattCharacteristics and the enumeration callback assign its
        /// fields in place, and WriteToDevice reads Write through it.
        /// </summary>
        private Characteristics _characteristics;
        /// <summary>
        /// Last reply handed over by OnDeviceReponded; WaitForDeviceResponse consumes it and sets
        /// it back to null after the event fires.
        /// </summary>
        private DeviceRepliedData _repliedArgs;
        /// <summary>
        /// Exact name that IsTargetDevice compares against while ConnectByName scans.
        /// </summary>
        private string _targetName = "";

        // Local status
        private bool _disposed;
        /// <summary>
        /// Selects the watcher handlers' mode. When true, devices whose names contain
        /// FilterDeviceName are reported through SearchingDeviceStatusUpdated. When false, the
        /// handlers adopt the first device named exactly _targetName.
        /// </summary>
        private bool _isUserSearchingDevices;


        // Events
        public event SearchingDeviceStatusUpdatedHandler SearchingDeviceStatusUpdated;

        public event ConnectionStatusChangedHandler ConnectionStatusChanged;

        public event DrawerStatusChangedHandler DrawerStatusChanged;

        public event EventHandler OpenAlert;

        public event EventHandler OpenReminding;

        // public properties
        public string FilterDeviceName { get; set; } = "DT305";

        /// <summary>
        /// Used by WaitForDeviceResponse for every command; a reply slower than this makes the call
        /// return false with a timeout message.
        /// </summary>
        public int WaitForResponseTimeoutMs { get; set; } = 10_000;

        /// <summary>
        /// Set from the hex parameter of a negative reply and reset to 0 by ClearError before each
        /// command, so 0 alone does not mean success: code 0x00 is also a device error.
        /// </summary>
        public int DeviceErrorCode { get; private set; }

        public string ErrorMessage { get; private set; }

        /// <summary>
        /// True only while a BleDevice is held and reports itself connected; every disconnect path
        /// nulls the device, so this turns false afterwards.
        /// </summary>
        public bool IsConnected
        {
            get => _bleDevice != null
                && _bleDevice.IsConnected;
        }


        // internal objects
        private ManualResetEvent _foundDeviceEvent;
        /// <summary>
        /// Auto-reset, so one reply releases exactly one wait; ClearError resets it before each
        /// write so that a reply signaled earlier is discarded.
        /// </summary>
        private AutoResetEvent _notifyDataReadyEvent;


        public DT305Lib()
        {
            _disposed = false;

            _watcher = new BleDeviceWatcher();
            _watcher.Added += _watcher_Added;
            _watcher.Removed += _watcher_Removed;
            _watcher.Updated += _watcher_Updated;

            _foundDeviceEvent = new ManualResetEvent(false);
            _notifyDataReadyEvent = new AutoResetEvent(false);
        }

        public void Dispose()
        {
            // Disconnects without raising ConnectionStatusChanged, then nulls the watcher and
            // events so that later StartSearchingDevices or StopSearchingDevices calls do nothing
            // through their null-conditional access.
            if(_disposed == false)
            {
                //disconnect
                InnerDisconnect(false);

                // release watcher
                _watcher.Added -= _watcher_Added;
                _watcher.Removed -= _watcher_Removed;
                _watcher.Updated -= _watcher_Updated;

                _watcher.Dispose();
                _notifyDataReadyEvent.Dispose();
                _foundDeviceEvent.Dispose();

                _watcher = null;
                _notifyDataReadyEvent = null;
                _foundDeviceEvent = null;
                _disposed = true;
            }
        }

        #region device find and connection

        public void StartSearchingDevices()
        {
            // The flag is set before Start so that devices the watcher reports go to the search
            // event rather than being adopted as a connection target.
            _isUserSearchingDevices = true;
            _watcher?.Start();
        }

        public void StopSearchingDevices()
        {
            _watcher?.Stop();
            _isUserSearchingDevices = false;
        }

        /// <summary>
        /// Scans for a device named exactly targetName unless a BleDevice is already held, then
        /// discovers the service and binds characteristics under the shared lock. Returns false
        /// with ErrorMessage set when already connected, when nothing is found within
        /// millisecondsTimeout, when discovery fails or when anything throws. The watcher is
        /// stopped on every path.
        /// </summary>
        public async Task<bool> ConnectByName(string targetName, int millisecondsTimeout)
        {
            var result = true;

            try
            {
                if (IsConnected)
                {
                    ErrorMessage = "The device has connected already";
                    return false;
                }

                // Auto scan device and connect
                if (_bleDevice is null)
                {
                    // The manual-reset event is cleared so a device found by an earlier scan does
                    // not end this wait at once.
                    _foundDeviceEvent.Reset();

                    // Puts the watcher handlers into adopt mode, so a matching device becomes
                    // _bleDevice instead of being reported to SearchingDeviceStatusUpdated.
                    _isUserSearchingDevices = false;
                    _targetName = targetName;

                    _watcher.Start();

                    // The blocking WaitOne runs on the thread pool so the caller's thread is not
                    // held; it returns true as soon as _watcher_Added or _watcher_Updated sets the
                    // event, and false on timeout.
                    result = await Task.Run(() => _foundDeviceEvent.WaitOne(millisecondsTimeout));

                    _watcher.Stop();
                }

                lock (_myLock)
                {
                    if (result)
                    {
                        // Characteristics arrive through _bleDevice_OnEnumCharacteristics, which
                        // stores Read and Write and subscribes to notifications.
                        result = _bleDevice.TryExploreService(ServiceUuidConstant, _bleDevice_OnEnumCharacteristics);
                        if (result is false)
                        {
                            ErrorMessage = "Can't get services.";
                            return false;
                        }
                    }
                    else
                    {
                        ErrorMessage = "Can't find the device.";
                    }
                }
            }
            catch (Exception ex)
            {
                result = false;
                ErrorMessage = "Exception: " + ex.Message;
            }
            finally
            {
                _watcher?.Stop();
            }

            return result;
        }


        public void Disconnect()
        {
            InnerDisconnect(true);
        }


        /// <summary>
        /// Tears down under the shared lock: stop scanning, detach the characteristic handler, then
        /// unsubscribe and dispose the device. invokeEvent is false when the caller has already
        /// reported the disconnect or is disposing.
        /// </summary>
        private void InnerDisconnect(bool invokeEvent)
        {
            lock (_myLock)
            {
                _watcher?.Stop();

                this.UnloadGattCharacteristics();

                if (_bleDevice != null)
                {
                    _bleDevice.ConnectionStatusChanged -= _bleDevice_ConnectionStatusChanged;
                    _bleDevice.Dispose();
                    
                    if (invokeEvent)
                        OnConnectionStatusChanged(false);

                    _bleDevice = null;
                }
            }
        }

        /// <summary>
        /// Listeners hear a device-side status change first; a lost connection then releases the
        /// device without a second event.
        /// </summary>
        private void _bleDevice_ConnectionStatusChanged(object sender, bool state)
        {
            OnConnectionStatusChanged(state);

            if (state is false)
                InnerDisconnect(false);
        }

        protected virtual void OnConnectionStatusChanged(bool state)
        {
            ConnectionStatusChanged?.Invoke(state);
        }
        #endregion

        /// <summary>
        /// The frame is 0x02, a command byte, up to four ASCII password bytes, then 0x0D. For "12",
        /// bytes 2 and 3 hold the digits, bytes 4 and 5 stay zero and byte 6 is 0x0D. Non-ASCII
        /// characters become '?' under Encoding.ASCII.
        /// </summary>
        public async Task<bool> Login(string password)
        {
            var bytesArray = Encoding.ASCII.GetBytes(password);

            // make sure password max length is 4.
            var len = Math.Min(bytesArray.Length, PasswordMaxLengthConstant);

            var buffer = new byte[7];
            buffer[0] = 0x02;
            buffer[1] = 0x4C;

            // Array.Copy(src,srcIndex, dest, dstIndex , length)
            Array.Copy(bytesArray, 0, buffer, 2, len);

            buffer[buffer.Length - 1] = 0x0D;

            // Must come before the write: it empties the reassembly stream and resets the reply
            // event so that only a reply to this frame ends the wait.
            ClearError();

            var isSent = WriteToDevice(buffer);
            var result = false;
            
            if (isSent)
            {
				// Result is true only for an 'A' reply within the timeout; an 'N' reply fills
				// DeviceErrorCode and ErrorMessage instead.
				result = await Task.Run(() => WaitForDeviceResponse(out _));
            }

            return result;
        }

        public async Task<bool> Logout()
        {
            var buffer = new byte[] { 0x02, 0x4F, 0x0D };
            
            ClearError();

            var isSent = WriteToDevice(buffer);
            var result = false;

			if (isSent)
			{
				result = await Task.Run(() => WaitForDeviceResponse(out _));
			}

			return result;
		}

		/// <summary>
		/// Same seven-byte layout as Login with a different command byte; longer passwords are cut
		/// to four bytes and shorter ones are zero-padded.
		/// </summary>
		public async Task<bool> SetPassword(string password)
        {
            var bytesArray = Encoding.ASCII.GetBytes(password);
            
            // make sure the password length less than max length of the device.
            var len = Math.Min(bytesArray.Length, PasswordMaxLengthConstant);

            var buffer = new byte[7];
            buffer[0] = 0x02;
            buffer[1] = 0x50;

            // Array.Copy(src,srcIndex, dest, dstIndex , length)
            Array.Copy(bytesArray, 0, buffer, 2, len);

            buffer[buffer.Length - 1] = 0x0D;

            ClearError();

            var isSent = WriteToDevice(buffer);
            var result = false;
            
            if (isSent)
            {
                result = await Task.Run(() => WaitForDeviceResponse(out _));
            }

            return result;
        }

        public async Task<bool> SetSensorType(ESensorType sensorType)
        {
            return await SetSetting(ESettings.SensorType, (byte)sensorType);
        }

        public async Task<ESensorType> GetSensorType()
        {
            var str = await GetSetting(ESettings.SensorType);

            // Any reply other than "00", including the empty string returned when the exchange
            // fails, maps to NormalClose.
            return str == "00" ? ESensorType.NormalOpen : ESensorType.NormalClose;
        }

        public async Task<bool> SetWithSensor(bool withSensor)
        {
            return await SetSetting(ESettings.SensorExisted, (byte)(withSensor ? 0xFF : 0x00));
        }

        public async Task<bool> GetWithSensor()
        {
            var str = await GetSetting(ESettings.SensorExisted);

            // Any text other than "00" is true, so an empty string from a failed exchange also
            // reads as true.
            return str != "00" ? true : false;
        }

        public async Task<bool> SetAlertEnabled(bool enabled)
        {
            return await SetSetting(ESettings.AlertEnabled, (byte)(enabled ? 0xFF : 0x00));
        }

        public async Task<bool> GetAlertEnabled()
        {
            var str = await GetSetting(ESettings.AlertEnabled);

            return str != "00" ? true : false;
        }

        public async Task<AlertTimeout> GetAlertTimeout()
        {
            var str = await GetSetting(ESettings.AlertTimeout);

            // The reply is hex text, so "1E" parses to 30; an empty or malformed reply returns
            // null and replaces ErrorMessage.
            if (byte.TryParse(str, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out byte value))
            {
                return new AlertTimeout() { RawValue = value };
            }
            else
            {
                this.ErrorMessage = "Fail to parse value";

                return null;
            }
        }

        public async Task<bool> SetAlertTimeout(byte timeout)
        {
            return await SetSetting(ESettings.AlertTimeout, timeout);
        }

        public async Task<OpenRemindTimeout> GetOpenRemindTimeout()
        {
            var str = await GetSetting(ESettings.OpenRemindTimeout);

            if (byte.TryParse(str, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out byte value))
            {
                return new OpenRemindTimeout() { RawValue = value };
            }
            else
            {
                this.ErrorMessage = "Fail to parse value";

                return null;
            }
        }

        public async Task<bool> SetOpenRemindTimeout(byte timeout)
        {
            return await SetSetting(ESettings.OpenRemindTimeout, timeout);
        }


        /// <summary>
        /// Ten-byte frame: 0x02, a command byte, the setting number's two bytes at 2–3, a 0x2C
        /// separator, the value's two bytes at 5–6, a two-byte checksum at 7–8, then 0x0D.
        /// ToAsciiBytes produces each two-byte pair.
        /// </summary>
        private async Task<bool> SetSetting(ESettings setting, byte value)
        {
            var buffer = new byte[10]
            {
                0x02,0x43,
				0x00,0x00,
                0x2C,0x00,  // default value
                0x00,0x00,0x00,0x0d
            };

            var param = (byte)setting;

            Array.Copy(param.ToAsciiBytes(), 0, buffer, 2, 2);
            Array.Copy(value.ToAsciiBytes(), 0, buffer, 5, 2);

            // Byte sum of positions 1 through 6, from the command byte through the value; byte
            // addition wraps, so the total is kept modulo 256 before it is written at 7–8.
            byte checksum = 0;
            for (var m = 1; m <= 6; m++)
                checksum += buffer[m];

            Array.Copy(checksum.ToAsciiBytes(), 0, buffer, 7, 2);

            ClearError();

			var isSent = WriteToDevice(buffer);
            var result = false;

			if (isSent)
            {
                result = await Task.Run(() => WaitForDeviceResponse(out _));
            }

            return result;
        }

        /// <summary>
        /// Returns the reply parameter as ASCII text, or an empty string when the write is refused,
        /// the wait times out or the device answers negatively. The wait's own result is not used,
        /// so callers see only the text.
        /// </summary>
        private async Task<string> GetSetting(ESettings setting)
        {

            var buffer = new byte[]
            {
                0x02,0x42,
                0x00,0x00,
                0x0D
            };

            var param = (byte)setting;

            Array.Copy(param.ToAsciiBytes(), 0, buffer, 2, 2);

            ClearError();

			if (WriteToDevice(buffer))
            {
                var value = "";
                await Task.Run(() => WaitForDeviceResponse(out value));
                return value;
            }

            return "";
        }

        /// <summary>
        /// Splits the reply text on spaces: "name 1.2" gives Name "name" and Version "1.2". A
        /// single word, or text with more than one space, leaves Version empty. When the exchange
        /// fails the FirmwareInfo is returned unfilled.
        /// </summary>
        public async Task<FirmwareInfo> GetFirmewareVersion()
        {
            var info = new FirmwareInfo();

            var buffer = new byte[]
            {
                0x02, 0x46, 0x0D
            };
            
			ClearError();

			if (WriteToDevice(buffer))
            {
                var value = "";

                var ok = await Task.Run(() => WaitForDeviceResponse(out value));

                if (ok)
                {
                    var verArray = value.Split(new[] { ' ' });

                    info.Name = verArray[0];
                    info.Version = verArray.Length == 2 ? verArray[1] : "";
                }

            }

            return info;
        }

        public async Task<bool> OpenDrawer()
        {
            var buffer = new byte[]
            {
                0x02, 0x4B, 0x63, 0x0D
            };
			
			ClearError();

			var isSent = WriteToDevice(buffer);
            var result = false;
            
			if (isSent)
			{
				result = await Task.Run(() => WaitForDeviceResponse(out _));
			}

			return result;
		}

		public async Task<bool> ResetOpenCounter()
        {
            var buffer = new byte[]
            {
                0x02, 0x4B, 0x72, 0x0D
            };
			
			ClearError();

			var isSent = WriteToDevice(buffer);
            var result = false;
            
			if (isSent)
			{
				result = await Task.Run(() => WaitForDeviceResponse(out _));
			}

			return result;
		}

		public async Task<uint> GetOpenedCounter()
        {
            uint counter = 0;

            var buffer = new byte[]
            {
                0x02, 0x4A, 0x61, 0x0D
            };


			ClearError();

			if (WriteToDevice(buffer))
            {
                var value = "";
                var ok = await Task.Run(() => WaitForDeviceResponse(out value));

                if (ok)
                {
                    // The reply is hex text, so "1A" gives 26; text that is not valid hex or
                    // exceeds the uint range throws, and the exception reaches the awaiting
                    // caller.
                    counter = Convert.ToUInt32(value, 16);
                }
            }

            return counter;
        }

        public async Task<EDrawerStatus> GetDrawerStatus()
        {
            var status = EDrawerStatus.Unknown;

            var buffer = new byte[]
            {
                0x02, 0x4A, 0x63, 0x0D
            };


			ClearError();

			if (WriteToDevice(buffer))
            {
                var value = "";
                await Task.Run(() => WaitForDeviceResponse(out value));

                // "00" is Closed and "01" is Opening; any other text, including an empty one after
                // a failed wait, leaves Unknown.
                if (value == "00")
                    status = EDrawerStatus.Closed;
                else if(value == "01")
                    status = EDrawerStatus.Opening;
            }

            return status;
        }

        public async Task<DeviceState> PollingDevice()
        {
            var state = new DeviceState();

            var buffer = new byte[]
            {
                0x02, 0x44, 0x0D
            };

			ClearError();

			if (WriteToDevice(buffer))
            {
                var value = "";

                await Task.Run(() => WaitForDeviceResponse(out value));

                // The reply is comma-separated: "X,1" gives ProductName "X" and LoginState "1",
                // and without a comma LoginState is "Unknown". The wait's result is ignored, so a
                // failed exchange yields an empty ProductName.
                var stateArray = value.Split(new[] { ',' });

                state.ProductName = stateArray[0];
                state.LoginState = stateArray.Length > 1 ? stateArray[1] : "Unknown";
            }

            return state;
        }

        private void ClearError()
        {
            DeviceErrorCode = 0;
            ErrorMessage = "";

            _notifyDataReadyEvent.Reset();
            _repliedArgs = null;

            // Locks the same stream object as Characteristic_ValueChanged so a partly received
            // frame is not cleared in the middle of an append.
            lock (_stream)
            {
                _stream.Position = 0;
                _stream.SetLength(0);
            }
        }

        /// <summary>
        /// Blocks the calling thread until OnDeviceReponded signals, then reads and clears
        /// _repliedArgs. The count stays raised for the whole wait so WriteToDevice rejects new
        /// commands, and finally lowers it even if decoding throws.
        /// </summary>
        private bool WaitForDeviceResponse(out string value)
        {
            _waitReplyCount++;
            
			var result = _notifyDataReadyEvent.WaitOne(WaitForResponseTimeoutMs);
            
			value = "";
            
			try
            {
                if (result == true)
                {
                    result = _repliedArgs.Result;
                    var param = _repliedArgs.Parameter;
                    _repliedArgs = null;

                    if (param != null)
                    {
                        if (result == true)
                        {
                            value = Encoding.ASCII.GetString(param);
                        }
                        else
                        {
                            var str = Encoding.ASCII.GetString(param);

                            // A negative reply's parameter is the error code in hex: "02" gives 2
                            // and "Password error". Non-hex text throws, and the catch below
                            // reports it.
                            DeviceErrorCode = Convert.ToInt32(str, 16);
                            ErrorMessage = "The device occur an error: " + GetErrorString(DeviceErrorCode);
                        }

                        
                    }
                }
                else
                {
                    ErrorMessage = "Timeout for waiting a response from the device.";
                }
            }
            catch (Exception ex)
            {
                result = false;
                ErrorMessage = $"Exception when waiting for responses:[{ex.Message}].";
            }
            finally
            {
                _waitReplyCount--;
            }

            return result;
        }

        /// <summary>
        /// Returns true only when the GATT write reports Success, and sends nothing while a wait is
        /// pending. An ObjectDisposedException triggers ReConnectService to rebuild the service,
        /// but this write still returns false.
        /// </summary>
        private bool WriteToDevice(byte[] buffer)
        {
            try
            {
                if (_waitReplyCount > 0)
                {
                    ErrorMessage = "Previous task is still busy.";
                    return false;
                }

                var bytes = buffer.ToIBuffer();

                lock (_myLock)
                {
                    // A null Write characteristic, either not yet discovered or already unloaded,
                    // leaves result null, so the failure message ends with an empty status.
                    var result = _characteristics.Write?.WriteValueWithResultAsync(bytes).WaitForResult();

                    if (result?.Status == GattCommunicationStatus.Success)
                        return true;

                    ErrorMessage = $"Write value to device failed: {result?.Status}";
                }
            }
            catch (ObjectDisposedException)
            {
                ReConnectService();
            }
            catch (Exception ex)
            {
                ErrorMessage = $"Occur an exception: [{ex.HResult}] [{ex.Message}] when write value to device";
            }

            return false;
        }

        /// <summary>
        /// Detaches the notification handler before dropping the reference, so the handler does not
        /// stay attached to a characteristic no longer in use.
        /// </summary>
        private void UnloadGattCharacteristics()
        {
            if (_characteristics.Read != null)
                _characteristics.Read.ValueChanged -= Characteristic_ValueChanged;

            _characteristics.Read = null;
            _characteristics.Write = null;
        }

        /// <summary>
        /// Disposes the current service and rediscovers it on the held device under the shared
        /// lock; returns false when no device is held, when discovery fails or when it throws.
        /// </summary>
        public bool ReConnectService()
        {
            var result = false;

            if (_bleDevice is null)
                return false;

            try
            {
                lock (_myLock)
                {
                    _bleDevice.DisposeService();

                    this.UnloadGattCharacteristics();

                    result = _bleDevice.TryExploreService(ServiceUuidConstant, _bleDevice_OnEnumCharacteristics);

                    if (result is false)
                        ErrorMessage = "Can't get services.";
                }
            }
            catch (Exception ex)
            {
                result = false;
                ErrorMessage = "Exception: " + ex.Message;
            }

            return result;
        }

        #region watcher events
        /// <summary>
        /// In search mode, names containing FilterDeviceName are reported. In connect mode, the
        /// first device whose name equals _targetName is adopted, its status event is wired and
        /// ConnectByName's wait is released. The null check keeps a second match from replacing the
        /// adopted device.
        /// </summary>
        private void _watcher_Added(Windows.Devices.Enumeration.DeviceInformation deviceInfo)
        {
            if (_isUserSearchingDevices)
            {
                if (deviceInfo.Name.IndexOf(FilterDeviceName) >= 0)
                    OnSearchingDeviceStatusUpdated(EDeviceInfoChangedType.New, deviceInfo.Id, deviceInfo.Name);
            }
            else if(_bleDevice == null && IsTargetDevice(deviceInfo))
            {
                _bleDevice = new BleDevice(deviceInfo);
                _bleDevice.ConnectionStatusChanged += _bleDevice_ConnectionStatusChanged;

                _foundDeviceEvent.Set();
            }
        }
        /// <summary>
        /// In connect mode, when the held device is removed from the watcher's list, a full
        /// disconnect runs and raises ConnectionStatusChanged(false).
        /// </summary>
        private void _watcher_Removed(Windows.Devices.Enumeration.DeviceInformation deviceInfo)
        {
            if (_isUserSearchingDevices)
            {
                if (deviceInfo.Name.IndexOf(FilterDeviceName) >= 0)
                    OnSearchingDeviceStatusUpdated(EDeviceInfoChangedType.Remove, deviceInfo.Id, deviceInfo.Name);
            }
            else if (_bleDevice != null && _bleDevice.Id == deviceInfo.Id)
            {
                InnerDisconnect(true);
            }
        }
        /// <summary>
        /// Applies the same two modes as _watcher_Added to update notifications.
        /// </summary>
        private void _watcher_Updated(Windows.Devices.Enumeration.DeviceInformation deviceInfo)
        {
            if (_isUserSearchingDevices)
            {
                if (deviceInfo.Name.IndexOf(FilterDeviceName) >= 0)
                    OnSearchingDeviceStatusUpdated(EDeviceInfoChangedType.Update, deviceInfo.Id, deviceInfo.Name);
            }
            else if (IsTargetDevice(deviceInfo) && _bleDevice is null)
            {
                _bleDevice = new BleDevice(deviceInfo);
                _bleDevice.ConnectionStatusChanged += _bleDevice_ConnectionStatusChanged;

                _foundDeviceEvent.Set();
            }
        }

        protected virtual void OnSearchingDeviceStatusUpdated(EDeviceInfoChangedType type, string id, string name)
        {
            SearchingDeviceStatusUpdated?.Invoke(type, id, name);
        }

        /// <summary>
        /// Exact, case-sensitive comparison, unlike the substring match used for search reporting.
        /// </summary>
        private bool IsTargetDevice(Windows.Devices.Enumeration.DeviceInformation deviceInfo)
        {
            return deviceInfo.Name == _targetName;
        }
        private bool IsTargetDevice(BleDevice device)
        {
            return device.Name == _targetName;
        }

        /// <summary>
        /// Called for each characteristic of the discovered service. The read characteristic is
        /// configured for Indicate if it supports it, else Notify, else None.
        /// Characteristic_ValueChanged is attached only when writing that configuration succeeds,
        /// and the write characteristic is just stored.
        /// </summary>
        private void _bleDevice_OnEnumCharacteristics(GattCharacteristic characteristic)
        {
            if (characteristic.Uuid == ReadCharacteristicUuidConstant)
            {
                _characteristics.Read = characteristic;

                var cccdValue = GattClientCharacteristicConfigurationDescriptorValue.None;
                if (characteristic.CharacteristicProperties.HasFlag(GattCharacteristicProperties.Indicate))
                {
                    cccdValue = GattClientCharacteristicConfigurationDescriptorValue.Indicate;
                }
                else if (characteristic.CharacteristicProperties.HasFlag(GattCharacteristicProperties.Notify))
                {
                    cccdValue = GattClientCharacteristicConfigurationDescriptorValue.Notify;
                }

                var status = characteristic.WriteClientCharacteristicConfigurationDescriptorAsync(cccdValue).WaitForResult();
                if (status == GattCommunicationStatus.Success)
                {
                    characteristic.ValueChanged += Characteristic_ValueChanged;
                }
            }
            else if (characteristic.Uuid == WriteCharacteristicUuidConstant)
            {
                _characteristics.Write = characteristic;
            }
        }
        #endregion

        #region read and write

        /// <summary>
        /// Reassembles notification chunks into frames. A chunk arriving while the stream is empty
        /// must be at least three bytes, start with 0x02 and carry 'A', 'N' or '*' next, or it is
        /// dropped with an error message. Chunks are appended until one ends with '\r'; the bytes
        /// between the two-byte header and the terminator then become the parameter, so 02 'A' '0'
        /// '0' 0D gives "00".
        /// </summary>
        private void Characteristic_ValueChanged(GattCharacteristic sender, GattValueChangedEventArgs args)
        {
            var buffer = args.CharacteristicValue.ToBytes();

            var isDeviceEvent = false;
            var validFrame = true;

            lock (_stream)
            {
                // NOTE: Sometimes might be merged several data and send together,
                // need to find out the split edges.

                if (_stream.Length == 0)
                {
                    if (buffer.Length < 3)
                    {
                        validFrame = false;
                    }
                    else if (buffer[0] != 0x02)
                    {
                        validFrame = false;
                    }
                    else
                    {
                        if (buffer[1] == 'A' || buffer[1] == 'N')
                            validFrame = true;
                        else if (buffer[1] == '*')
                            isDeviceEvent = true;
                        else
                            validFrame = false;
                    }

                    if (validFrame is false)
                    {
                        ErrorMessage = "Received invalid data.";
                        return;
                    }
                }

                // check command end with '\r'. => all of frames begin with 0x02 and end with '\r'
                var endflag = buffer[buffer.Length - 1] == '\r';

				// add raw bytes
				_stream.Write(buffer, 0, buffer.Length);

                if (endflag)
                {
                    // get whole stream
                    var fullcmd = _stream.GetBuffer();

                    // get param
                    var param = new byte[_stream.Length - 3];
					// GetBuffer returns the stream's backing array, so only the first Length bytes
					// belong to this frame; the copy takes Length − 3 bytes from offset 2.
					Array.Copy(fullcmd, 2, param, 0, param.Length);

                    // Reset the memory stream for the next response action.
                    _stream.Position = 0;
                    _stream.SetLength(0);

                    // Dispatched to the thread pool so event handlers and the reply hand-off run
                    // outside the stream lock and off the notification callback.
                    Task.Run(() =>
                    {
                        if (isDeviceEvent)
                        {
                            OnDeviceNotified(param);
                        }
                        else
                        {
                            var response = new DeviceRepliedData();

                            // 'A' means success; any other byte makes WaitForDeviceResponse read
                            // the parameter as an error code.
                            response.Result = fullcmd[1] == 'A';
                            response.Parameter = param;

                            OnDeviceReponded(response);
                        }
                    });
                }

            }
        }

        /// <summary>
        /// Reply passed from the notification path to WaitForDeviceResponse: Result is true for an
        /// 'A' frame, and Parameter holds the bytes between the header and the terminator.
        /// </summary>
        protected class DeviceRepliedData
        {
            public bool Result;
            public byte[] Parameter;
        }
        #endregion

        /// <summary>
        /// raw is the parameter after the '*' byte, and its first byte selects the event. For 'c',
        /// a three-byte parameter whose third byte is '0' or '1' reports Closed or Opening; any
        /// other length or byte reports Unknown. Other first bytes are ignored.
        /// </summary>
        protected virtual void OnDeviceNotified(byte[] raw)
        {
            switch((char)raw[0])
            {
                case 'c':   // Closed or Opening state
                    {
                        var state = EDrawerStatus.Unknown;

                        if(raw.Length == 3)
                        {
                            switch((char)raw[2])
                            {
                                case '0' : state = EDrawerStatus.Closed; break;
                                case '1' : state = EDrawerStatus.Opening; break;
                                default : state = EDrawerStatus.Unknown; break;
                            }
                        }

                        DrawerStatusChanged?.Invoke(state);
                    }
                    break;

                case 'r': // Open Remind
                    OpenReminding?.Invoke(this, new EventArgs());
                    break;
                case 'a': // Alert

                    OpenAlert?.Invoke(this, new EventArgs());
                    break;
            }
        }

        /// <summary>
        /// Stores the reply before setting the event so the woken WaitForDeviceResponse always
        /// finds it.
        /// </summary>
        protected virtual void OnDeviceReponded(DeviceRepliedData response)
        {
            _repliedArgs = response;
            _notifyDataReadyEvent.Set();
        }

        /// <summary>
        /// Codes above 0x0B return the number in decimal, so 12 gives "Unknown error(12)".
        /// </summary>
        private static string GetErrorString(int code)
        {
            switch (code)
            {
                case 0x00:
                    return "Access level error";
                case 0x01:
                    return "Package error";
                case 0x02:
                    return "Password error";
                case 0x03:
                    return "Illegal command";
                case 0x04:
                    return "Illegal data";
                case 0x05:
                    return "Register number is out of range";
                case 0x06:
                    return "Record number is out of range";
                case 0x07:
                    return "Check sum error";
                case 0x08:
                    return "Record is not Empty";
                case 0x09:
                    return "System error";
                case 0x0A:
                    return "Illegal operate";
                case 0x0B:
                    return "Record write error";
                default:
                    return $"Unknown error({code})";
            }
        }

        private struct Characteristics
        {
            public GattCharacteristic Read;
            public GattCharacteristic Write;
        }

        /// <summary>
        /// Setting numbers sent as the parameter of the get and set frames; SetSetting and
        /// GetSetting cast them to byte and write the two bytes ToAsciiBytes produces.
        /// </summary>
        private enum ESettings
        {
            SensorType = 0x00,
            SensorExisted = 0x01,
            OpenRemindTimeout = 0x02,
            AlertEnabled = 0x03,
            AlertTimeout = 0x04
        }
    }
}
