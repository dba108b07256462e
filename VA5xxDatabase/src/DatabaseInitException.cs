using System;
using System.Data.Entity.Core;

namespace VA5xxDatabase
{
    /// <summary>
    /// Adds no state of its own; each constructor passes its arguments unchanged to the matching
    /// Exception constructor.
    /// </summary>
    public class DatabaseInitException : Exception
    {
        public const string strNotInit = "";
        public const string strConnectionNotPossible = "";

        public DatabaseInitException() : base() { }

        public DatabaseInitException(string message) : base(message) { }

        /// <summary>
        /// Keeps the underlying exception as InnerException, so its message and stack trace stay
        /// available to callers.
        /// </summary>
        public DatabaseInitException(string message, Exception inner) : base(message, inner) { }
    }
}
