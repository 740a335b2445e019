/*
 * Translates the TONE_CONFIG bitfield between register codes and entries of the tone combo box, in
 * both directions. customUpdateControl turns a register value into a list position, and
 * customEventHandler turns the user's selection back into a code and passes it to
 * RaiseBitFieldChanged. The two switches are inverses of each other, and both follow the item
 * order set in the designer. Adding, removing or reordering combo items therefore means editing
 * both tables.
 */
using CommManager;
using EVKitGUILibrary;
using WelrevexStyle;
using RegisterMapTypes;

namespace MAX98363
{
	public partial class PlaybackForm : BlockForm
	{
		public PlaybackForm()
		{
			InitializeComponent();
			InitializeCustomAttributes();
		}

		protected override bool customUpdateControl(string bfName, int value)
		{


			if (bfName == "TONE_CONFIG")
			{
				// Codes 0x01 to 0x0B map to indexes 0 to 10, and 0x0C is skipped, so 0x0D becomes
				// 11 and 0x0E becomes 12; for example, 0x0A selects index 9, "2kHz tone".
				switch (value)
				{
					case 0x01:
						welrevexComboBoxTONECFG.SelectedIndex = 0;
						break;

					case 0x02:
						welrevexComboBoxTONECFG.SelectedIndex = 1;
						break;

					case 0x03:
						welrevexComboBoxTONECFG.SelectedIndex = 2;
						break;

					case 0x04:
						welrevexComboBoxTONECFG.SelectedIndex = 3;
						break;

					case 0x05:
						welrevexComboBoxTONECFG.SelectedIndex = 4;
						break;

					case 0x06:
						welrevexComboBoxTONECFG.SelectedIndex = 5;
						break;

					case 0x07:
						welrevexComboBoxTONECFG.SelectedIndex = 6;
						break;

					case 0x08:
						welrevexComboBoxTONECFG.SelectedIndex = 7;
						break;

					case 0x09:
						welrevexComboBoxTONECFG.SelectedIndex = 8;
						break;

					case 0x0A:
						welrevexComboBoxTONECFG.SelectedIndex = 9;
						break;

					case 0x0B:
						welrevexComboBoxTONECFG.SelectedIndex = 10;
						break;

					case 0x0D:
						welrevexComboBoxTONECFG.SelectedIndex = 11;
						break;

                    case 0x0E:
                        welrevexComboBoxTONECFG.SelectedIndex = 12;
                        break;

                    // Any other code, including 0x00 and 0x0C, clears the selection by setting
                    // index -1.
                    default:
						welrevexComboBoxTONECFG.SelectedIndex = -1;
						break;
				}
			}
			else
			{
				// Any bitfield other than TONE_CONFIG is not handled here and is reported with
				// false.
				return false;
			}
			return true;
		}

		protected override bool customEventHandler(object sender, string bfName, out int value)
		{
			// Preset so the out parameter is assigned on every path; it stays 0 when nothing
			// matches.
			value = 0x00;

            if (bfName == "TONE_CONFIG")
            {
                // This is the inverse of the table in customUpdateControl, so index 11 sends 0x0D,
                // never 0x0C.
                switch (welrevexComboBoxTONECFG.SelectedIndex)
                {
                    case 0:
                        value = 0x01;
                        break;

                    case 1:
                        value = 0x02;
                        break;

                    case 2:
                        value = 0x03;
                        break;

                    case 3:
                        value = 0x04;
                        break;

                    case 4:
                        value = 0x05;
                        break;

                    case 5:
                        value = 0x06;
                        break;

                    case 6:
                        value = 0x07;
                        break;

                    case 7:
                        value = 0x08;
                        break;

                    case 8:
                        value = 0x09;
                        break;

                    case 9:
                        value = 0x0A;
                        break;

                    case 10:
                        value = 0x0B;
                        break;

                    case 11:
                        value = 0x0D;
                        break;

                    case 12:
                        value = 0x0E;
                        break;

                    // SelectedIndex -1 lands here, so RaiseBitFieldChanged still runs, with value
                    // 0.
                    default:
                        break;
                }
            }
            else
            {
                value = 0;
                return false;
            }
            RaiseBitFieldChanged(bfName, value);

            return true;
		}

		protected override bool checkBitFieldHasRestrictions(string bfName, string restrictionBitFieldName)
		{
			// No bitfield on this form is treated as restricted.
			return false;
		}
	}
}
