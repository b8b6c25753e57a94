namespace LorreLix.Firmware
{
    /// <summary>
    /// The types of the softwares
    /// </summary>
    public enum SWtypeEnum
    {
        /// <summary>
        /// Any value other than Unknown rewrites the same embedded image to disk.
        /// </summary>
        ER_SW,
        Dynamic_SW,
        Unknown
    }
}
