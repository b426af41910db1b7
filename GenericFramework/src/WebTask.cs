using System;
using System.Threading.Tasks;

namespace GenericFramework
{
    /// <summary>
    /// Runs the queued jobs off the timer thread, on the thread pool.
    /// </summary>
    public class WebTask
    {
        public static readonly WebTask Instance = new WebTask();

        private WebTask()
        {
        }

        public Task Add(Action action)
        {
            return Task.Run(action);
        }
    }
}
