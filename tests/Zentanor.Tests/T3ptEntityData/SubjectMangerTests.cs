using System.Collections.Generic;
using Xunit;
using Zentanor.T3ptEntityData.Observer;

namespace Zentanor.Tests.T3ptEntityData
{
    public class SubjectMangerTests
    {
        class Recorder : OcGenObserver
        {
            public readonly List<uint> Hints = new List<uint>();

            public Recorder(uint type) : base(type, true) { }

            public override uint OnUpdate(object pSender, object lHint, uint wHint)
            {
                Hints.Add(wHint);
                return 0;
            }
        }

        [Fact]
        public void SendToAllSkipsPrivateObserversAndATypedSendReachesOnlyThatType()
        {
            var open = new Recorder(0x7A0001);
            var own = new Recorder(0x7A0002);
            own.setPrivate();
            try
            {
                OcGenEventManger.Instance().OnUpdate(this, null, 0x7A1001);
                OcGenEventManger.Instance().OnUpdate(this, null, 0x7A1002, 0x7A0002);
                Assert.Equal(new uint[] { 0x7A1001 }, open.Hints);
                Assert.Equal(new uint[] { 0x7A1002 }, own.Hints);
            }
            finally
            {
                open.Disconnect();
                own.Disconnect();
            }
        }

        [Fact]
        public void ADisconnectedObserverGetsNothingAndCanConnectAgain()
        {
            var observer = new Recorder(0x7A0003);
            observer.Disconnect();
            OcGenEventManger.Instance().OnUpdate(this, null, 0x7A1001, 0x7A0003);
            Assert.Empty(observer.Hints);

            observer.Connect(0x7A0003);
            OcGenEventManger.Instance().OnUpdate(this, null, 0x7A1002, 0x7A0003);
            observer.Disconnect();
            Assert.Equal(new uint[] { 0x7A1002 }, observer.Hints);
        }

        class Leaver : Recorder
        {
            public Leaver(uint type) : base(type) { }

            public override uint OnUpdate(object pSender, object lHint, uint wHint)
            {
                Disconnect();
                return base.OnUpdate(pSender, lHint, wHint);
            }
        }

        [Fact]
        public void AnObserverLeavingOnAnUpdateLetsTheOthersHaveIt()
        {
            new Leaver(0x7A0006);
            var other = new Recorder(0x7A0006);
            OcGenEventManger.Instance().OnUpdate(this, null, 0x7A1003, 0x7A0006);
            other.Disconnect();
            Assert.Equal(new uint[] { 0x7A1003 }, other.Hints);
        }

        [Fact]
        public void TheFirstManagerRegisteredForATypeIsKept()
        {
            OcLibSubjectManger first = OcGenEventManger.Instance();
            Assert.True(OcLibSubjectManger.registerSubjectManger(0x7A0004, first));
            Assert.False(OcLibSubjectManger.registerSubjectManger(0x7A0004, null));
            Assert.Same(first, OcLibSubjectManger.getSubjectManger(0x7A0004));
            Assert.Null(OcLibSubjectManger.getSubjectManger(0x7A0005));
        }
    }
}
