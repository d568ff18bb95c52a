/*
 * Exception types for rejected input files and XPaths. Two of them carry a message, while
 * InvalidFileTypeException has only the default one.
 */
using System;

namespace PMessagesViewer
{
    public class InvalidFileTypeException : Exception
    {
    }

    public class InvalidFileFormatException : Exception
    {
        public InvalidFileFormatException(String message) : base(message)
        {
        }
    }

    public class InvalidXPathException : Exception
    {
        public InvalidXPathException(String message) : base(message)
        {
        }
    }
}
