using System;
using System.Net;
namespace woot
{
    /// <summary>
    /// Reports the local machine's name and address; both methods return an empty string on any
    /// failure instead of throwing.
    /// </summary>
    class clsSystemInfo
    {
        // Attempt to retreive the host name of the client.
        public string GetHostName() {
            try
            {

                return Dns.GetHostName();
            }
            catch (Exception)
            {
                return "";
            }


        }
        // Same as before, but this time, we need to retreive the IP of the client.
        public string GetHostIP() {
            try
            {
                string strHostName;
                strHostName = GetHostName();

                IPHostEntry IpEntry = Dns.GetHostEntry(strHostName);
                IPAddress[] IpAddr = IpEntry.AddressList;

                // Takes the first resolved address only; on a machine with several, which one
                // comes first depends on the resolver.
                return IpAddr[0].ToString();
            }
            catch (Exception)
            {
                return "";
            }

        }
    }
}
