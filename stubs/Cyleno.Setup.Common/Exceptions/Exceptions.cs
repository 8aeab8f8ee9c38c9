// Stand-in for the exceptions of the maker's setup library (not available here).
using System;

namespace Cyleno.Setup.Common.Exceptions
{
    /// <summary>
    /// A port number that cannot be used; the message's {0} is for the port's description.
    /// </summary>
    public class InvalidPortException : Exception
    {
        public InvalidPortException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// SQL Server settings that cannot be used; the message is for the user.
    /// </summary>
    public class SQLValidationException : Exception
    {
        public SQLValidationException(string message) : base(message)
        {
        }
    }
}
