namespace ViewModel.ResourceManager
{
    /// <summary>
    /// Since the enum has been named wrongly oldschool instead of OLD_SCHOOL or oldSchool these values here do not comply to the naming convention
    /// </summary>
    public enum Action : byte
    {
        /// <summary>
        /// Byte-backed starting at zero, so Old is the default value.
        /// </summary>
        Old,

        Create,

        Delete,

        Move,

        Resize,

        Update,

        CloneTo,

        /// <summary>
        /// Numeric values follow declaration order, so new members go at the end.
        /// </summary>
        Reopen
    }
}
