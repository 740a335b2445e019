/*
 * Enumerations shared across the register map model: access kind, audience level, register address
 * width and write-restriction category.
 */
namespace RegisterMapTypes
{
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
        Internal,
        FACTORY_TEST
    }

    public enum AddressWidth
    {
        EightBit,
        SixteenBit
    }

    public enum WriteAccessRestriction
    {
        Unknown,
        Dynamic,
        Static,
        Restricted
    }
}
