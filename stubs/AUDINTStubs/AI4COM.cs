// Stand-in for the vendor driver AUDINT4Comms.AI4COM (AUDINT4 board: FPGA, SoundWire master, DUT,
// MCLK generator) and its AUDINT4Comms.SupplyLimits.
using System;

namespace AUDINT4Comms
{
    public class SupplyLimits
    {
    }

    public class AI4COM : AUDINTStubs.FPGABoard
    {
        /// <summary>
        /// Raised with the new MCLK in Hz whenever it changes.
        /// </summary>
        public event EventHandler<double> MclkFrequencyChanged;
        private double mclkHz = 24576000;

        public AI4COM() : base("AUDINT4", 0x0203, 0x0719) { }

        public bool GetMclkFrequency(ref double hz)
        {
            if (!CheckConnection())
                return false;
            hz = mclkHz;
            return true;
        }

        public bool SetMclkFrequency(double desiredHz, ref double actualHz)
        {
            if (!CheckConnection())
                return false;
            bool changed = desiredHz != mclkHz;
            mclkHz = desiredHz;
            actualHz = mclkHz;
            if (changed)
                MclkFrequencyChanged?.Invoke(this, mclkHz);
            return true;
        }
    }
}
