using System;

namespace GenericFramework
{
    /// <summary>
    /// An error that a task result carries. Equality compares Id (see ErrorHelper.ErrorsAreEqual).
    /// </summary>
    public interface IError : ICloneable, IEquatable<IError>
    {
        int Id { get; }

        string Key { get; set; }

        object[] Params { get; }

        string ErrorDescription { get; }
    }
}
