/*
 * Exception type that SaveAll throws when writing pending changes fails; the constructors pass
 * message and inner exception straight to Exception.
 */
using System;

namespace VA5xxDatabase
{
    public class DatabaseException : Exception
    {
        public DatabaseException()
        {
        }
        public DatabaseException(string message) : base(message)
        {
        }
        public DatabaseException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
