namespace Shimmy.Lib.Utils
{
    using System.IO;
    using System.Threading;

    /// <summary>
    /// Provides helper methods for working with the file system.
    /// </summary>
    static class FileSystemUtils
    {
        /// <summary>
        /// Checks if a file system entity exists with a configurable timeout.
        /// </summary>
        /// <param name="entity">The file system entity to check for.</param>
        /// <param name="timeoutMilliseconds">The time in milliseconds to wait for the check to return; default 500.</param>
        /// <returns>True if the specified entity exists, false if it does not exist or if the check times out.</returns>
        /// <remarks>
        /// See KB941656 http://support.microsoft.com/kb/941656
        /// for explanation of why the methods in managed code may hang.
        /// </remarks>
        public static bool Exists(FileSystemInfo entity, int timeoutMilliseconds = 500)
        {
            bool exists = false;

            // The probe runs on its own thread because the existence check on an unreachable
            // network path can block far longer than the caller is willing to wait.
            var workerThread = new Thread(() => { exists = entity.Exists; });
            workerThread.Start();

            // On timeout the result is forced to false, so a slow share is treated the same as a
            // missing one.
            if (!workerThread.Join(timeoutMilliseconds))
            {
                exists = false;
                workerThread.Abort();
            }

            return exists;
        }
    }
}
