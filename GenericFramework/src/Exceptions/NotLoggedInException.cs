/*
 * Two exception types signal a missing login; both carry the fixed message "NotLoggedIn" and no
 * extra data.
 */
using System;

namespace GenericFramework.Exceptions
{
    public class NotLoggedInException : Exception
    {
        public NotLoggedInException()
            : base("NotLoggedIn")
        {
        }
    }

    public class NotLoggedInFaultException : Exception
    {
        public NotLoggedInFaultException()
            : base("NotLoggedIn")
        {
        }
    }
}
