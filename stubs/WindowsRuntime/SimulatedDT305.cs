// Stand-in: a simulated DT305 cash drawer controller, with service FFF0, notify characteristic FFF1
// and write characteristic FFF2.
using System;
using System.Collections.Generic;
using Windows.Devices.Bluetooth.GenericAttributeProfile;

namespace WindowsRuntime
{
    public sealed class SimulatedDT305 : SimulatedPeripheral
    {
        private static readonly Guid ServiceUuid = new Guid("0000FFF0-0000-1000-8000-00805F9B34FB");
        private static readonly Guid NotifyUuid = new Guid("0000FFF1-0000-1000-8000-00805F9B34FB");
        private static readonly Guid WriteUuid = new Guid("0000FFF2-0000-1000-8000-00805F9B34FB");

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
    }
}
