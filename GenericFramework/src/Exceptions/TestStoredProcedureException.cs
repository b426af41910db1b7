/*
 * Exception that passes a caller-supplied message unchanged to the base Exception.
 */
using System;

namespace GenericFramework.Exceptions
{
    public class TestStoredProcedureException : Exception
    {
        public TestStoredProcedureException(string message) : base(message) { }
    }
}
