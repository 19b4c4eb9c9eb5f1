/*
 * Wraps raw timeout bytes read from the device and converts them to seconds with a floor.
 */
namespace io.DT305
{
    // raw value = 10 ~ 255s
    public class AlertTimeout
    {
        public int ValueInSecond
        {
            get
            {
                return this.RawValue > 10 ? RawValue : 10;
            }
        }

        public byte RawValue { get; set; }
    }

    // raw value = 20 ~ 255, unit = 0.5s
    public class OpenRemindTimeout
    {
        public double ValueInSecond
        {
            get
            {
                // Counts half-second units: raw 40 gives 20.0 s, and 20 or less gives 10.0 s.
                return RawValue > 20 ? RawValue * 0.5 : 10.0;
            }
        }

        public byte RawValue { get; set; }
    }

}
