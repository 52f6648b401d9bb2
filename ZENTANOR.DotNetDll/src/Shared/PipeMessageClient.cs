using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ZENTANOR.DotNetDll.Shared
{
    /// <summary>
    /// Sends messages to the message server of another process on this machine (the add-in's
    /// PipeMessageServer), over the loopback port given to Start. One message is a frame of the
    /// message type (Int32), the length of the body (Int32) and the body (UTF-8 text), written
    /// little-endian as BinaryWriter writes them.
    /// </summary>
    public class PipeMessageClient : IDisposable
    {
        private int m_Port;

        /// <summary>Sets the port of the server that SendMessage talks to.</summary>
        public bool Start(int intPort)
        {
            m_Port = intPort;
            return true;
        }

        /// <summary>
        /// Sends one message; false when no server listens on the port or the sending fails.
        /// </summary>
        public bool SendMessage(int intType, string strMessage)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, m_Port);
                    using (BinaryWriter writer = new BinaryWriter(client.GetStream()))
                    {
                        byte[] body = Encoding.UTF8.GetBytes(strMessage ?? "");
                        writer.Write(intType);
                        writer.Write(body.Length);
                        writer.Write(body);
                        writer.Flush();
                    }
                }
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }

        public void Dispose()
        {
        }
    }
}
