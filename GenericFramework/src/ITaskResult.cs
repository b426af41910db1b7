using System.Collections.Generic;

namespace GenericFramework
{
    /// <summary>
    /// The result of a task with its errors. The library's caller hands in the implementation.
    /// </summary>
    public interface ITaskResult
    {
        IList<IError> Errors { get; }
    }
}
