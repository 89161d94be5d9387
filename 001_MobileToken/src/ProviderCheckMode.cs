namespace MobileToken
{
    /// <summary>
    /// Provider check mode.
    /// </summary>
    public enum ProviderCheckMode
    {
        /// <summary>
        /// The strict.
        /// </summary>
        Strict,

        /// <summary>
        /// The Flexible.
        /// </summary>
        Flexible,

        /// <summary>
        /// None.
        /// </summary>
        None
    }
}
