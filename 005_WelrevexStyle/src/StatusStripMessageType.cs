namespace WelrevexStyle
{
    /// <summary>
    /// Kinds of status message. Each value is the index of its label in WelrevexStatusStrip.Items.
    /// </summary>
    public enum StatusStripMessageType
    {
        Alert = 0,
        Status = 1,
        Interface = 2,
        Hardware = 3
    }
}
