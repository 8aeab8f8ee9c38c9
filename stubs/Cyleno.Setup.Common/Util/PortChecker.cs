// Stand-in for the port check of the maker's setup library (not available here).
using System.Linq;
using System.Net.NetworkInformation;
using Cyleno.Setup.Common.Exceptions;

namespace Cyleno.Setup.Common.Util
{
    public static class PortChecker
    {
        /// <summary>
        /// Throws unless the text is a port number from 1 to 65535 that no process on this
        /// machine listens on. The message's {0} is for the port's description.
        /// </summary>
        public static void Check(string port)
        {
            int number;
            if (!int.TryParse(port, System.Globalization.NumberStyles.None, null, out number) || number < 1 || number > 65535)
            {
                throw new InvalidPortException("The {0} must be a number from 1 to 65535.");
            }

            if (IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(endPoint => endPoint.Port == number))
            {
                throw new InvalidPortException("The {0} (" + number + ") is already in use by another process. Specify a different port.");
            }
        }
    }
}
