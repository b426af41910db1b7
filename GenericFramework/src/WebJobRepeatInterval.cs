namespace GenericFramework
{
    /// <summary>
    /// The weekdays count as days after Sunday (Sunday = 0), as WebJobItem adds them to the week's
    /// Sunday.
    /// </summary>
    public enum WebJobRepeatInterval
    {
        Sunday = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 3,
        Thursday = 4,
        Friday = 5,
        Saturday = 6,
        Day = 7,
        Month = 8
    }
}
