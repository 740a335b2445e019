namespace MAX98363
{
    /// <summary>
    /// The sources of the changes in BitFields
    /// </summary>
    enum ChangeSource
    {
        /// <summary>
        /// Each value names where a change came from, so a handler can tell what started it.
        /// </summary>
        BitField = 0, // Change was made as a result of a user interaction with a bitfield (through the register map form).
        Control = 1, // Change was made as a result of a user interaction with GUI controls (e.g. the battery slider).
        Dependency = 2, // Change was made as a result of a change to another BitField.
    }
}
