using Xunit;
using ZENTANOR.DotNetDll.Security2;

namespace Zentanor.Tests.DotNetDllSecurity2
{
    /// <summary>How commands register the modules they need.</summary>
    public class RegistrationTests
    {
        /// <summary>Registers as ExternalCommand does, through the protected members.</summary>
        private class Command : RegisteService
        {
            public void Run(MultiFeature feature) { this.Registe(feature); }
            public void Done(MultiFeature feature) { this.UnRegiste(feature); }
            public bool Holds(MultiFeature feature) { return this.IsRegisted(feature); }
        }

        private static MultiFeature Create(OperateTypes type, params Features[] features)
        {
            return MultiFeature.Create(new VersionInfo(2014), type, features);
        }

        [Fact]
        public void FeatureSetsAreEqualRegardlessOfOrderAndVersion()
        {
            MultiFeature a = Create(OperateTypes.Or, Features.TSRA, Features.TSRS);
            MultiFeature b = MultiFeature.Create(new VersionInfo(2016), OperateTypes.Or, Features.TSRS, Features.TSRA);

            Assert.True(a.Equals(b));
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
            Assert.False(a.Equals(Create(OperateTypes.And, Features.TSRA, Features.TSRS)));
            Assert.False(a.Equals(Create(OperateTypes.Or, Features.TSRA, Features.TSRS, Features.TSRS)));
        }

        [Fact]
        public void AnEqualSetIsRegisteredOnceAndRemovedOnce()
        {
            var registed = new RegistedMultiFeature();
            Assert.True(registed.Registe(Create(OperateTypes.Or, Features.TSCOM, Features.FENLABEX)));
            Assert.False(registed.Registe(Create(OperateTypes.Or, Features.FENLABEX, Features.TSCOM)));
            Assert.True(registed.IsRegisted(Features.FENLABEX));
            Assert.False(registed.IsRegisted(Features.TSRA));

            Assert.True(registed.UnRegiste(Create(OperateTypes.Or, Features.FENLABEX, Features.TSCOM)));
            Assert.False(registed.UnRegiste(Create(OperateTypes.Or, Features.TSCOM, Features.FENLABEX)));
            Assert.False(registed.IsRegisted(Features.FENLABEX));
        }

        [Fact]
        public void ACommandsModulesStayInTheProcessWideSetAfterItUnregisters()
        {
            MultiFeature feature = Create(OperateTypes.Or, Features.TS3DSR, Features.TS3DSF);
            var command = new Command();
            command.Run(feature);
            Assert.True(command.Holds(feature));
            Assert.True(RegistedMultiFeature.Default.IsRegisted(feature));

            command.Done(feature);
            Assert.False(command.Holds(feature));
            // The idle licence check reads the process-wide set.
            Assert.True(RegistedMultiFeature.Default.IsRegisted(feature));
        }

        [Fact]
        public void TheLaunchersDefaultModuleIsNamedAfterItsField()
        {
            // SelectVersion lists Features.Default under this name.
            Assert.Equal("Default", BitAnswerAgent.GetModuleName(BitAnswer.GetFeaturesBit(Features.Default)));
        }
    }
}
