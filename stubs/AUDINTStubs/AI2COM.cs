// Stand-in for the vendor driver AUDINT2Comms.AI2COM (AUDINT2 board: FPGA, SoundWire master, DUT).
namespace AUDINT2Comms
{
    public class AI2COM : AUDINTStubs.FPGABoard
    {
        public AI2COM() : base("AUDINT2", 0x0102, 0x0914) { }
    }
}
