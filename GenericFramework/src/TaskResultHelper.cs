using System.Collections.Generic;
using System.Linq;

namespace GenericFramework
{
    public static class TaskResultHelper
    {
        /// <summary>
        /// Merges taskResult with taskResultToMerge and returns taskResult.
        /// It disregards TValue from taskResultToMerge, only Errors are copied from taskResultToMerge to taskResult.
        /// </summary>
        public static ITaskResult Merge(this ITaskResult taskResult, ITaskResult taskResultToMerge)
        {
            // Each error goes through the params overload, which stores a clone of it.
            foreach (var error in taskResultToMerge.Errors)
            {
                taskResult.AddErrors(error);
            }
            return taskResult;
        }

        public static ITaskResult AddErrors(this ITaskResult taskResult, IEnumerable<IError> errors)
        {
            return taskResult.AddErrors(errors.Select(item => (IError)item.Clone()).ToArray());
        }

        public static ITaskResult AddErrors(this ITaskResult taskResult, params IError[] errors)
        {
            if (errors == null)
            {
                return taskResult;
            }
            foreach (var error in errors)
            {
                // Null entries are skipped, and whatever is stored is a clone, never the caller's
                // instance.
                if (error != null && !taskResult.Errors.Contains(error))
                {
                    taskResult.Errors.Add((IError)error.Clone());
                }
            }
            return taskResult;
        }

        /// <summary>
        /// Only the first error with the same Id is replaced. The new Error keeps Id and Params but
        /// not ErrorDescription or a subclass type such as DBError.
        /// </summary>
        public static ITaskResult ReplaceErrorKeyIfError(this ITaskResult taskResult, IError error, string newKey)
        {
            var errorInResult = taskResult.Errors.FirstOrDefault(item => item.Id == error.Id);
            if (errorInResult != null)
            {
                taskResult.Errors.Remove(errorInResult);
                taskResult.Errors.Add(new Error(errorInResult.Id, newKey, errorInResult.Params));
            }
            return taskResult;
        }
    }
}
