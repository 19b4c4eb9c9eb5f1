// Stand-in: a simulated DT305 cash drawer controller, with service FFF0, notify characteristic FFF1
// and write characteristic FFF2, answering the DT305 protocol. A line "open" or "close" on the
// program's standard input, or MoveByHand, moves every drawer as a person's hand would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth.GenericAttributeProfile;

namespace WindowsRuntime
{
    public sealed class SimulatedDT305 : SimulatedPeripheral
    {
        private static readonly Guid ServiceUuid = new Guid("0000FFF0-0000-1000-8000-00805F9B34FB");
        private static readonly Guid NotifyUuid = new Guid("0000FFF1-0000-1000-8000-00805F9B34FB");
        private static readonly Guid WriteUuid = new Guid("0000FFF2-0000-1000-8000-00805F9B34FB");
        private const string LoginLevelCommands = @"^(P[\s\S]{4}|B[0-9A-F]{2}|C[0-9A-F]{2},[0-9A-F]{4}|Kc|Kr|Ja|Jc)\z";

        private readonly object _lock = new object();
        // 00 sensor type, 01 with sensor, 02 open-remind timeout (0.5 s), 03 alert enabled, 04 alert timeout (s)
        private readonly byte[] _registers = { 0x00, 0xFF, 0x14, 0xFF, 0x1E };
        private byte[] _password = Encoding.ASCII.GetBytes("0000");
        private bool _loggedIn;
        private bool _open;
        private int _openings;
        private uint _counter;

        static SimulatedDT305()
        {
            new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    var hand = line.Trim();
                    if (hand == "open" || hand == "close")
                    {
                        foreach (var drawer in InRange.OfType<SimulatedDT305>())
                            drawer.MoveByHand(hand == "open");
                    }
                }
            }) { IsBackground = true }.Start();
        }

        internal SimulatedDT305(string name, string id)
            : base(name, id, new Dictionary<Guid, Dictionary<Guid, GattCharacteristicProperties>>
            {
                [ServiceUuid] = new Dictionary<Guid, GattCharacteristicProperties>
                {
                    [NotifyUuid] = GattCharacteristicProperties.Notify,
                    [WriteUuid] = GattCharacteristicProperties.Write
                }
            })
        {
        }

        // A person opens or closes the drawer by hand.
        public void MoveByHand(bool open)
        {
            Move(open, true);
        }

        protected override void OnConnected()
        {
            lock (_lock)
                _loggedIn = false;
        }

        internal override void OnWritten(Guid characteristicUuid, byte[] value)
        {
            if (characteristicUuid == WriteUuid)
                Send(Answer(value));
        }

        private void Send(string frame)
        {
            Notify(NotifyUuid, Encoding.ASCII.GetBytes("\x02" + frame + "\r"));
        }

        private string Answer(byte[] frame)
        {
            if (frame.Length < 3 || frame[0] != 0x02 || frame[frame.Length - 1] != 0x0D)
                return "N01";

            var data = frame.Skip(2).Take(frame.Length - 3).ToArray();
            var command = Encoding.ASCII.GetString(frame, 1, frame.Length - 2);

            lock (_lock)
            {
                switch (command)
                {
                    case "O":
                        _loggedIn = false;
                        return "A";
                    case "D":
                        return "ADT305," + (_loggedIn ? "LOGIN" : "LOGOUT");
                    case "F":
                        return "ADT305SIM 1.00";
                }

                if (command[0] == 'L')
                {
                    if (!data.SequenceEqual(_password))
                        return "N02";
                    _loggedIn = true;
                    return "A";
                }

                if (!Regex.IsMatch(command, LoginLevelCommands))
                    return "N03";
                if (!_loggedIn)
                    return "N00";

                var register = command[0] == 'B' || command[0] == 'C' ? Convert.ToByte(command.Substring(1, 2), 16) : 0;
                switch (command[0])
                {
                    case 'P':
                        _password = data;
                        return "A";
                    case 'B':
                        return register > 4 ? "N05" : "A" + _registers[register].ToString("X2");
                    case 'C':
                        var checksum = (byte)frame.Skip(1).Take(6).Sum(b => b);
                        if (checksum != Convert.ToByte(command.Substring(6, 2), 16))
                            return "N07";
                        if (register > 4)
                            return "N05";
                        _registers[register] = Convert.ToByte(command.Substring(4, 2), 16);
                        return "A";
                }

                switch (command)
                {
                    case "Kc":
                        _counter++;
                        Task.Delay(200).ContinueWith(t => Move(true, false));   // the drawer springs open
                        return "A";
                    case "Kr":
                        _counter = 0;
                        return "A";
                    case "Ja":
                        return "A" + _counter.ToString("X");
                    default:    // "Jc"
                        return _open ? "A01" : "A00";
                }
            }
        }

        // Reports the drawer opening or closing; opened by hand with the alert enabled, it alerts;
        // left open past the open-remind timeout, it reminds once.
        private void Move(bool open, bool byHand)
        {
            lock (_lock)
            {
                if (_open == open)
                    return;

                _open = open;
                Send(open ? "*c01" : "*c00");
                if (!open)
                    return;

                if (byHand && _registers[3] != 0x00)
                    Send("*a");

                var opening = ++_openings;
                Task.Delay(Math.Max(_registers[2], (byte)20) * 500).ContinueWith(t =>
                {
                    lock (_lock)
                    {
                        if (_open && _openings == opening)
                            Send("*r");
                    }
                });
            }
        }
    }
}
