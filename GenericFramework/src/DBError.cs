/*
 * An error identified by number alone: id 42 gets the key "DBError42", Params is always null and
 * ErrorDescription is never set here. Equality goes by Id only, and Clone is shallow.
 */
namespace GenericFramework
{
    public class DBError : IError
    {
        public DBError(int id)
        {
            Id = id;
            Key = "DBError" + id;
        }

        public int Id { get; protected set; }


        public string Key { get; set; }
        
        public object[] Params
        {
            get { return null; }
        }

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
