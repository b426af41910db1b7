namespace GenericFramework.WCF
{
    /// <summary>
    /// One parameter of a service request: its name and value.
    /// </summary>
    public class Parameter
    {
        public string Name { get; internal set; }

        public object Value { get; internal set; }
    }
}
