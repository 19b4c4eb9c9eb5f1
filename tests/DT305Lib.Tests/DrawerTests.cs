/*
 * Runs DT305Lib's drawer commands against the simulated drawer DT305-SIM1: login and password,
 * polling, firmware version, opening and counting, the alert and reminder after opening by hand,
 * settings, and reconnecting the service. xUnit builds a new instance for each test and calls
 * Dispose after it. Tests that change the drawer's password or registers put the defaults back in
 * finally blocks, because the simulated drawers are shared by every test in the process.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using io.DT305;
using WindowsRuntime;
using Xunit;

namespace DT305Lib.Tests
{
    // Each test runs on DT305-SIM1, connected, logged out and with its drawer closed.
    public class DrawerTests : IDisposable
    {
        private readonly io.DT305.DT305Lib _dt305 = new io.DT305.DT305Lib();
        /// <summary>
        /// Taken from the shared InRange list rather than created, so its password, registers and
        /// drawer state carry over from one test to the next.
        /// </summary>
        private readonly SimulatedDT305 _drawer = SimulatedPeripheral.InRange.OfType<SimulatedDT305>().First(d => d.Name == "DT305-SIM1");
        private readonly BlockingCollection<EDrawerStatus> _drawerStatuses = new BlockingCollection<EDrawerStatus>();

        public DrawerTests()
        {
            // Closes a drawer left open by an earlier test before the status handler is attached,
            // so no stale close report reaches the queue. On a drawer that is already closed, the
            // simulator sends nothing.
            _drawer.MoveByHand(false);
            _dt305.DrawerStatusChanged += _drawerStatuses.Add;
            // Blocks on the connect because a constructor can't await.
            Assert.True(_dt305.ConnectByName("DT305-SIM1", 5000).GetAwaiter().GetResult());
        }

        public void Dispose()
        {
            _dt305.Dispose();
        }

        private void AssertDrawerStatusChanged(EDrawerStatus expected)
        {
            // Waits up to 5 s and takes only the next event, so status events must arrive in the
            // order the test expects them.
            Assert.True(_drawerStatuses.TryTake(out var status, 5000));
            Assert.Equal(expected, status);
        }

        [Fact]
        public async Task Login_checks_the_password()
        {
            Assert.False(await _dt305.Login("1234"));
            // The simulator answers N02 to a wrong password, which the library reports as code 2.
            Assert.Equal(2, _dt305.DeviceErrorCode);
            Assert.Contains("Password error", _dt305.ErrorMessage);

            Assert.True(await _dt305.Login("0000"));
        }

        [Fact]
        public async Task Polling_tells_the_login_state_until_logout()
        {
            Assert.Equal("LOGOUT", (await _dt305.PollingDevice()).LoginState);
            Assert.True(await _dt305.Login("0000"));

            var state = await _dt305.PollingDevice();
            Assert.Equal("DT305", state.ProductName);
            Assert.Equal("LOGIN", state.LoginState);

            Assert.True(await _dt305.Logout());
            Assert.Equal("LOGOUT", (await _dt305.PollingDevice()).LoginState);
        }

        [Fact]
        public async Task Firmware_version_has_name_and_version()
        {
            var info = await _dt305.GetFirmewareVersion();

            Assert.Equal("DT305SIM", info.Name);
            Assert.Equal("1.00", info.Version);
        }

        [Fact]
        public async Task Commands_need_login()
        {
            Assert.False(await _dt305.OpenDrawer());
            // Before login the simulator answers N00 to any login-level command, which gives code
            // 0.
            Assert.Equal(0, _dt305.DeviceErrorCode);
            Assert.Contains("Access level error", _dt305.ErrorMessage);
        }

        [Fact]
        public async Task Set_password_then_login_with_it()
        {
            Assert.True(await _dt305.Login("0000"));
            Assert.True(await _dt305.SetPassword("12"));
            try
            {
                Assert.False(await _dt305.Login("0000"));
                Assert.True(await _dt305.Login("12"));
            }
            finally
            {
                // Puts "0000" back so later tests, which share the drawer, can still log in.
                await _dt305.SetPassword("0000");
            }
        }

        [Fact]
        public async Task Open_drawer_counts_and_reports()
        {
            Assert.True(await _dt305.Login("0000"));
            var counter = await _dt305.GetOpenedCounter();

            Assert.True(await _dt305.OpenDrawer());
            // The simulator counts the opening at once but opens the drawer 200 ms later. The test
            // therefore waits for the status event before reading the status back.
            AssertDrawerStatusChanged(EDrawerStatus.Opening);
            Assert.Equal(EDrawerStatus.Opening, await _dt305.GetDrawerStatus());
            Assert.Equal(counter + 1, await _dt305.GetOpenedCounter());

            Assert.True(await _dt305.ResetOpenCounter());
            Assert.Equal(0u, await _dt305.GetOpenedCounter());

            // Closing by hand leaves the drawer closed for the next test. It also keeps the
            // pending remind from being sent, since the simulator sends it only while the same
            // opening is still open.
            _drawer.MoveByHand(false);
            AssertDrawerStatusChanged(EDrawerStatus.Closed);
            Assert.Equal(EDrawerStatus.Closed, await _dt305.GetDrawerStatus());
        }

        [Fact]
        public void Opened_by_hand_alerts_then_reminds()
        {
            var alert = new ManualResetEventSlim();
            var reminding = new ManualResetEventSlim();
            _dt305.OpenAlert += (sender, e) => alert.Set();
            _dt305.OpenReminding += (sender, e) => reminding.Set();

            // With the alert enabled by default (register 03 is FF), opening by hand sends the
            // alert at once. The remind comes after the open-remind timeout: register 02 defaults
            // to 0x14 = 20, and 20 × 500 ms = 10 s. That is long after the alert and within the 15
            // s wait. The drawer is left open, and the next test's constructor closes it.
            _drawer.MoveByHand(true);

            AssertDrawerStatusChanged(EDrawerStatus.Opening);
            Assert.True(alert.Wait(5000));
            Assert.False(reminding.IsSet);
            Assert.True(reminding.Wait(15000));
        }

        [Fact]
        public async Task Settings_read_back_as_set()
        {
            Assert.True(await _dt305.Login("0000"));
            try
            {
                Assert.True(await _dt305.SetSensorType(ESensorType.NormalClose));
                Assert.Equal(ESensorType.NormalClose, await _dt305.GetSensorType());
                Assert.True(await _dt305.SetWithSensor(false));
                Assert.False(await _dt305.GetWithSensor());
                Assert.True(await _dt305.SetAlertEnabled(false));
                Assert.False(await _dt305.GetAlertEnabled());
                // 0xC8 is 200 s of alert timeout, and 0x2B is 43 half seconds, or 21.5 s. Only the
                // raw values are compared when they are read back.
                Assert.True(await _dt305.SetAlertTimeout(0xC8));
                Assert.Equal(0xC8, (await _dt305.GetAlertTimeout()).RawValue);
                Assert.True(await _dt305.SetOpenRemindTimeout(0x2B));
                Assert.Equal(0x2B, (await _dt305.GetOpenRemindTimeout()).RawValue);
            }
            finally
            {
                // Restores the simulator's starting registers, including alert timeout 0x1E and
                // open-remind 0x14, because the registers outlive this connection.
                await _dt305.SetSensorType(ESensorType.NormalOpen);
                await _dt305.SetWithSensor(true);
                await _dt305.SetAlertEnabled(true);
                await _dt305.SetAlertTimeout(0x1E);
                await _dt305.SetOpenRemindTimeout(0x14);
            }
            // Checked after the finally block, so it confirms the restore took effect.
            Assert.Equal(ESensorType.NormalOpen, await _dt305.GetSensorType());
        }

        [Fact]
        public async Task Reconnect_service_then_command_works()
        {
            // Polling needs no login in the simulator, so this shows that commands still pass
            // after the service is reconnected.
            Assert.True(_dt305.ReConnectService());

            Assert.Equal("DT305", (await _dt305.PollingDevice()).ProductName);
        }
    }
}
