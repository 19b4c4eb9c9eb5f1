/*
 * Checks DT305Lib's search and connection handling against the simulated peripherals. It covers
 * the name filter, connecting and disconnecting with their status events, and the error messages
 * when no drawer is found or a command is sent unconnected. It also checks the lower bounds of the
 * two timeout types. Each test creates and disposes its own DT305Lib.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using io.DT305;
using Xunit;

// DT305Lib keeps its receive buffer in static fields, and the simulated drawers are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DT305Lib.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void Searching_reports_the_drawers_only()
        {
            using (var dt305 = new io.DT305.DT305Lib())
            {
                var found = new BlockingCollection<string>();
                dt305.SearchingDeviceStatusUpdated += (type, id, name) => found.Add($"{type} {name}");
                dt305.FilterDeviceName = "DT305";

                dt305.StartSearchingDevices();
                // The search runs for a fixed second. The filter "DT305" leaves the thermometer
                // out, and the expected array needs each drawer reported once, in the order they
                // appear in range.
                System.Threading.Thread.Sleep(1000);
                dt305.StopSearchingDevices();

                Assert.Equal(new[] { "New DT305-SIM1", "New DT305-SIM2" }, found.ToArray());
            }
        }

        [Fact]
        public async Task Connect_then_disconnect()
        {
            using (var dt305 = new io.DT305.DT305Lib())
            {
                var statuses = new BlockingCollection<bool>();
                dt305.ConnectionStatusChanged += statuses.Add;

                Assert.True(await dt305.ConnectByName("DT305-SIM1", 5000));
                Assert.True(dt305.IsConnected);
                Assert.True(statuses.TryTake(out var connected, 5000) && connected);

                // No status event may follow this failed second connect, or the TryTake below
                // would get it instead of the disconnect's false.
                Assert.False(await dt305.ConnectByName("DT305-SIM1", 5000));
                Assert.Equal("The device has connected already", dt305.ErrorMessage);

                dt305.Disconnect();
                Assert.False(dt305.IsConnected);
                Assert.True(statuses.TryTake(out connected, 5000));
                Assert.False(connected);

                // Dispose is called here inside the using block, and again when the block ends, so
                // Dispose must bear being called twice. After the first call, connecting must fail
                // with an exception message.
                dt305.Dispose();
                Assert.False(await dt305.ConnectByName("DT305-SIM1", 5000));
                Assert.StartsWith("Exception: ", dt305.ErrorMessage);
            }
        }

        [Theory]
        [InlineData("DT305-NONE", "Can't find the device.")]
        [InlineData("BLE-Thermometer", "Can't get services.")]
        public async Task Connect_fails_without_a_drawer(string name, string error)
        {
            using (var dt305 = new io.DT305.DT305Lib())
            {
                // An unknown name is never found. The thermometer is found but has only service
                // 1809 and lacks FFF0, so getting services fails.
                Assert.False(await dt305.ConnectByName(name, 1000));
                Assert.Equal(error, dt305.ErrorMessage);
            }
        }

        [Fact]
        public async Task Commands_fail_before_connecting()
        {
            using (var dt305 = new io.DT305.DT305Lib())
            {
                // With no connection the write fails. Only the start of the message is checked, so
                // anything after it may vary.
                Assert.False(await dt305.OpenDrawer());
                Assert.StartsWith("Write value to device failed", dt305.ErrorMessage);
            }
        }

        /// <summary>
        /// From the rows: alert raw 0 and 10 both give 10 s and 11 gives 11 s, so the raw value is
        /// seconds with a floor of 10. Remind raw 0 and 20 both give 10 s and 21 gives 10.5 s, so
        /// the raw value counts half seconds with a floor of 20.
        /// </summary>
        [Theory]
        [InlineData(0, 10, 0, 10.0)]
        [InlineData(10, 10, 20, 10.0)]
        [InlineData(11, 11, 21, 10.5)]
        public void Timeouts_have_a_lower_bound(byte alertRaw, int alertSeconds, byte remindRaw, double remindSeconds)
        {
            Assert.Equal(alertSeconds, new AlertTimeout { RawValue = alertRaw }.ValueInSecond);
            Assert.Equal(remindSeconds, new OpenRemindTimeout { RawValue = remindRaw }.ValueInSecond);
        }
    }
}
