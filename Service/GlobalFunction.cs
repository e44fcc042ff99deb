namespace Service
{
    /// <summary>
    /// Unit names the auto-program writes into option values; each member is the unit text.
    /// </summary>
    public static class GlobalFunction
    {
        public enum HenryUnit { nH, uH, mH, H, kH }

        public enum OhmUnit { mOhm, Ohm, kOhm, MOhm }

        public enum ElectricalUnit { mV, V, kV, mA, A, Vs }

        public enum CapacitanceUnit { pF, nF, uF }

        public enum EnergyUnit { mVsec, Vsec, kVsec }

        public enum ConversionPrefixUnit { p, n, u, m, k, M, G }

        public enum FrequencyUnit { Hz, kHz, MHz }
    }
}
