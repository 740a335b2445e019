using CommManager;
using RegisterMapTypes;
using System;
using System.Collections.Generic;

namespace EVKitGUILibrary
{
    #region Bit Field Delegates
    public delegate void BitFieldChangedHandler(object sender, string name, int value, RegisterSpace registerSpace);
    public delegate bool RequestBitFieldReadHandler(object sender, string name, out int value, RegisterSpace registerSpace);
    public delegate void BitFieldsChangedHandler(object sender, List<BitFieldNameValuePair> bitFields, RegisterSpace registerSpace);
    public delegate bool RequestBitFieldsReadHandler(object sender, List<string> names, out List<BitFieldNameValuePair> values, RegisterSpace registerSpace);
    public delegate void I2CGroupAddressEnableChangedHandler(object sender, bool enableStatus);
    #endregion

    #region Test Mode Delegates
    public delegate void CustomTestModeSequenceHandler(object sender, CustomTestModeSequenceArgs e);
    /// <summary>
    /// Returns true when the DUT read through e.ReadByteAndLog reports that it is in test mode.
    /// </summary>
    public delegate bool CheckDeviceTestModeActiveHandler(object sender, CheckDeviceTestModeActiveArgs e);
    public delegate void OTPRemapWriteSequenceHandler(object sender, CustomTestModeSequenceArgs e);
    public delegate void OTPRemapReadSequenceHandler(object sender, CustomTestModeSequenceArgs e);

    public delegate bool I2CWriteByteAndLogMethod(int regAddress, byte regValue, byte devAddress);
    public delegate bool ReadByteAndLogMethod(int regAddress, out byte regValue);
    public delegate void LogMessageMethod(string message, Logger.LogAction action);
    #endregion

    /// <summary>
    /// Hands a test mode detector a way to read one DUT register; the read is logged.
    /// </summary>
    public class CheckDeviceTestModeActiveArgs : EventArgs
    {
        public ReadByteAndLogMethod ReadByteAndLog { get; }

        public CheckDeviceTestModeActiveArgs(ReadByteAndLogMethod readByteAndLog)
        {
            ReadByteAndLog = readByteAndLog;
        }
    }

    /// <summary>
    /// Hands a custom enter/exit test mode sequence the AUDINT3 driver, a logged DUT write and the log.
    /// </summary>
    public class CustomTestModeSequenceArgs : EventArgs
    {
        public AUDINT003Comms.AI3COM AI3 { get; }
        public I2CWriteByteAndLogMethod I2CWriteByteAndLog { get; }
        public LogMessageMethod LogMessage { get; }

        public CustomTestModeSequenceArgs(AUDINT003Comms.AI3COM ai3, I2CWriteByteAndLogMethod i2cWriteByteAndLog, LogMessageMethod logMessage)
        {
            AI3 = ai3;
            I2CWriteByteAndLog = i2cWriteByteAndLog;
            LogMessage = logMessage;
        }
    }
}
