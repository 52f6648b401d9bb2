using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ZENTANOR.DotNetDll.Shared
{
    /// <summary>
    /// The message server that PipeMessageClient talks to: listens on a loopback port and reads
    /// the frames the client writes (message type Int32, body length Int32, body as UTF-8 text),
    /// raising MessageArrived once a frame. SendMessage writes the same frame back to the clients
    /// still connected.
    /// </summary>
    public class PipeMessageServer : IDisposable
    {
        private TcpListener m_Listener;
        private readonly List<TcpClient> m_Clients = new List<TcpClient>();

        public event EventHandler<PipeMessageEventArgs> MessageArrived;

        /// <summary>Listens on the port, stopping a listener started before; false when the port is taken.</summary>
        public bool Start(int intPort)
        {
            Stop();
            try
            {
                m_Listener = new TcpListener(IPAddress.Loopback, intPort);
                m_Listener.Start();
            }
            catch (SocketException)
            {
                m_Listener = null;
                return false;
            }
            TcpListener listener = m_Listener;
            Thread thread = new Thread(() => Accept(listener));
            thread.IsBackground = true;
            thread.Start();
            return true;
        }

        private void Accept(TcpListener listener)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                lock (m_Clients) m_Clients.Add(client);
                Thread thread = new Thread(() => Read(client));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void Read(TcpClient client)
        {
            try
            {
                BinaryReader reader = new BinaryReader(client.GetStream());
                while (true)
                {
                    int intType = reader.ReadInt32();
                    int intLength = reader.ReadInt32();
                    byte[] body = reader.ReadBytes(intLength);
                    if (body.Length < intLength) break;
                    EventHandler<PipeMessageEventArgs> handler = MessageArrived;
                    if (handler != null)
                    {
                        handler(this, new PipeMessageEventArgs(intType, Encoding.UTF8.GetString(body)));
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                lock (m_Clients) m_Clients.Remove(client);
                client.Close();
            }
        }

        public bool SendMessage(int intType, string strMessage)
        {
            return SendMessage(intType, Encoding.UTF8.GetBytes(strMessage ?? ""));
        }

        /// <summary>Writes one frame to every connected client; false when none took it.</summary>
        public bool SendMessage(int intType, byte[] buffer)
        {
            bool sent = false;
            TcpClient[] clients;
            lock (m_Clients) clients = m_Clients.ToArray();
            foreach (TcpClient client in clients)
            {
                try
                {
                    BinaryWriter writer = new BinaryWriter(client.GetStream());
                    writer.Write(intType);
                    writer.Write(buffer.Length);
                    writer.Write(buffer);
                    writer.Flush();
                    sent = true;
                }
                catch (IOException)
                {
                }
                catch (InvalidOperationException)
                {
                }
            }
            return sent;
        }

        private void Stop()
        {
            if (m_Listener != null)
            {
                m_Listener.Stop();
                m_Listener = null;
            }
            TcpClient[] clients;
            lock (m_Clients) clients = m_Clients.ToArray();
            foreach (TcpClient client in clients) client.Close();
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
