namespace Shimmy.Api.Utils
{
    using System;

    /// <summary>
    /// Implements methods that simplifies error handling within the plug-in shell and actions.
    /// </summary>
    public static class ErrorHandler
    {
        /// <summary>
        /// One shared handler for the whole process, and the last assignment replaces any earlier
        /// one.
        /// </summary>
        public static Action<Exception, string> Handler { get; set; }

        /// <summary>
        /// Handles the error by calling into the installed error <see cref="Handler"/>
        /// </summary>
        /// <param name="message">
        /// The message to display to the user.
        /// </param>
        /// <param name="exception">
        /// The exception, if any, that caused the error.
        /// </param>
        public static void HandleError(string message, Exception exception = null)
        {
            // With no handler installed the error is dropped silently, so nothing is shown or
            // logged.
            if (Handler != null)
            {
                // The order of the arguments is the reverse of HandleError, with the exception
                // first.
                Handler(exception, message);
            }
        }
    }
}
