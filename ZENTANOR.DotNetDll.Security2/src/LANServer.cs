/*
 * Serializable holder for a LAN server's type, address, port and timeout, with no behaviour of its
 * own.
 */
using System;

namespace ZENTANOR.DotNetDll.Security2
{
    [Serializable()]
    public sealed class LANServer
    {
        public LANServer() { }

        public LANServer(String type, String address, UInt32 port)
        {
            this.Type = type;
            this.Address = address;
            this.Port = port;
            // The three-argument form sets Timeout to 8. The parameterless form leaves it at 0 and
            // the strings null.
            this.Timeout = 8;
        }

        public LANServer(String type, String address, UInt32 port, UInt32 timeout)
        {
            this.Type = type;
            this.Address = address;
            this.Port = port;
            this.Timeout = timeout;
        }
        public String Type { get; set; }
        public String Address { get; set; }
        public UInt32 Port { get; set; }
        public UInt32 Timeout { get; set; }
    }
}
