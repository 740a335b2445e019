/*
 * Drives the SPK_VOL bitfield from a mirrored slider whose position and register code always sum
 * to 0x7F, so code 0 sits at position 127. The volume label shows 0.5 dB of attenuation per code,
 * and code 0x7F is shown as Mute.
 */
using CommManager;
using EVKitGUILibrary;
using WelrevexStyle;
using RegisterMapTypes;

namespace MAX98363
{
	public partial class VOLForm : BlockForm
	{
		public VOLForm()
		{
			InitializeComponent();
			InitializeCustomAttributes();
		}

		protected override bool customUpdateControl(string bfName, int value)
		{
			if (bfName == "SPK_VOL")
			{
				welrevexHTrackBarDVOL.Value = (0x7F - (int)value);
			}
			else
			{
				return (false);
			}
			return true;
		}

		protected override bool customEventHandler(object sender, string bfName, out int value)
		{
			if (bfName == "SPK_VOL")
			{
				value = (0x7F - welrevexHTrackBarDVOL.Value); // invert scale
				RaiseBitFieldChanged(bfName, value);
			}
			else
			{
				value = 0;
				return (false);
			}
			return true;
		}

		protected override void handleControlDependencies(string bfName, long data)
		{
			if (bfName == "SPK_VOL")
			{
				if (data == 0x7F)
				{
					labelVolume.Text = "Mute";
				}
				else
				{
					// For example, code 20 gives 20 * -1 * 0.5 = -10, which is displayed as
					// "-10.0dB".
					labelVolume.Text = ((data * -1 * 0.5).ToString("F1") + "dB");
				}
			}
		}
	}
}
