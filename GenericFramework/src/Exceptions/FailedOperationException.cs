/*
 * Exception carrying a settable numeric ErrorCode; its constructor sets no message.
 */
using System;

namespace GenericFramework.Exceptions
{
    public class FailedOperationException : Exception
    {
        public int ErrorCode { get; set; }

        public FailedOperationException() : base() { }
    }
}
