/*
 * Compares errors by Id and keeps a process-wide registry of errors keyed by Id. CreateError
 * stores the first error given for an id and returns its argument. TryGetErrorById returns a clone
 * of the stored error rather than the stored instance. The IfTypeOf extensions run an action
 * depending on the error's runtime type.
 */
using System;
using System.Collections.Concurrent;

namespace GenericFramework
{
    public static class ErrorHelper
    {


        /// <summary>
        /// Checks if two Errors are equal
        /// </summary>
        /// <returns>Boolean whether the two Errors are deemed equal </returns>
        public static bool ErrorsAreEqual(IError error1, IError error2)
        {
            if ((error1 == null && error2 != null) || (error1 != null && error2 == null))
            {
                return false;
            }
            if (error1 == null && error2 == null)
            {
                return true;
            }
            // Key, Params and type are ignored: an Error and a DBError with id 5 are equal.
            return error1.Id == error2.Id;
        }

        private static ConcurrentDictionary<int, IError> AllErrors = new ConcurrentDictionary<int, IError>();

        public static void IfTypeOf(this IError error, Type type, Action action)
        {
            // Matches the exact runtime type only, unlike the generic overload, which uses is and
            // so also matches derived types.
            if (error.GetType() == type)
            {
                action();
            }
        }
        public static IError IfTypeOf<T>(this IError error, Action<T> action)
        {
            if (error is T)
            {
                action((T)error);
            }
            return error;
        }

        public static bool TryGetErrorById(int id, out IError error)
        {
            if (AllErrors.TryGetValue(id, out error))
            {
                error = (IError)error.Clone();
                return true;
            }
            return false;
        }

        public static IError CreateError(IError message)
        {
            AllErrors.AddOrUpdate(message.Id, message, (i, oldMessage) => oldMessage);
            return message;
        }

        public static IError CreateError(int id, string key)
        {
            return CreateError(new Error(id, key));
        }

    }
}
