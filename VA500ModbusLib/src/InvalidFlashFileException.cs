/*
 * Exception subtype whose three constructors just forward an optional message and inner exception
 * to Exception.
 */
using System;

namespace VA500_ModBusLib
{
    public class InvalidFlashFileException : Exception
    {
        public InvalidFlashFileException() { }
        public InvalidFlashFileException(string message) : base(message) { }
        public InvalidFlashFileException(string message, Exception inner) : base(message, inner) { }
    }
}
