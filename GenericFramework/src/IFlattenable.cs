namespace GenericFramework
{
    /// <summary>
    /// Marks a tree node that IEnumerableExtension.Flatten can walk.
    /// </summary>
    public interface IFlattenable
    {
    }
}
