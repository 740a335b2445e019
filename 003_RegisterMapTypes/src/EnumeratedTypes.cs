namespace RegisterMapTypes
{
    /// <summary>
    /// Kinds of access a register or bit field allows; Mixed is for a register whose bits differ.
    /// </summary>
    public enum AccessType
    {
        ReadWrite,
        Read,
        Write,
        Mixed
    }

    public enum AudienceLevel
    {
        Normal,
        Test,
        Internal
    }

    public enum AddressWidth
    {
        OneByte,
        TwoBytes
    }

    public enum WriteAccessRestriction
    {
        Unknown,
        Dynamic,
        Static,
        Restricted
    }
}
