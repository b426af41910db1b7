/*
 * A data-contract error value with a number, a resource key, an optional description and optional
 * format arguments. Params is not a data member, so it does not survive serialization. All
 * constructors end in the four-argument one, equality goes by Id through ErrorHelper, and Clone
 * copies the object shallowly, so a clone shares the Params array.
 */
using System.Runtime.Serialization;

namespace GenericFramework
{
    /// <summary>
    /// Description: Gives access to different message codes in the database
    /// </summary>
    [DataContract]
    public class Error : IError
    {
        /// <summary>
        /// The cast binds the call to the description overload instead of passing null as the args
        /// array.
        /// </summary>
        public static readonly IError UnknownError = new Error(999, "", (string)null);
        public Error(int id) : this(id, null, null, null)
        { }

        public Error(int id, string key, string description = null) : this(id, key, description, null)
        { }

        public Error(int id, string key, params object[] args) : this(id, key, null, args)
        { }
        /// <summary>
        /// Needed for all deserialization to work.
        /// </summary>
        public Error(int id, string key, string description = null, params object[] args)
        {
            Id = id;
            Key = key;
            Params = args;
            ErrorDescription = description;
        }

        [DataMember]
        public int Id { get; protected set; }

        [DataMember]
        public string Key { get; set; }

        public object[] Params { get; protected set; }

        [DataMember]
        public string ErrorDescription { get; protected set; }

        public bool Equals(IError other)
        {
            return ErrorHelper.ErrorsAreEqual(this, other);
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
