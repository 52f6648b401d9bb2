using System.Threading;
using ZENTANOR.DotNetDll.Shared;
using ZENTANOR.RevitBaseDll.Extends;
using Xunit;

namespace Zentanor.Tests.RevitBaseDll
{
    /// <summary>
    /// The add-in's message server receives what another program sends with PipeMessageClient.
    /// </summary>
    public class ProcMessageTests
    {
        [Fact]
        public void MessagesFromTheClientArrive()
        {
            PipeMessageEventArgs arrived = null;
            ManualResetEvent received = new ManualResetEvent(false);
            System.EventHandler<PipeMessageEventArgs> handler = (s, e) => { arrived = e; received.Set(); };
            ProcMessageManage.MessageArrived += handler;
            try
            {
                Assert.True(ProcMessageManage.Start());
                PipeMessageClient client = new PipeMessageClient();
                client.Start(8006);
                Assert.True(client.SendMessage(3, "工程一&0"));
                Assert.True(received.WaitOne(5000));
                Assert.Equal(3, arrived.MessageType);
                Assert.Equal("工程一&0", arrived.Message);
            }
            finally
            {
                ProcMessageManage.MessageArrived -= handler;
                ProcMessageManage.Stop();
            }
        }
    }
}
