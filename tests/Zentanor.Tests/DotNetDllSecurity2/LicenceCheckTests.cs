using System;
using System.Reflection;
using Xunit;
using ZENTANOR.DotNetDll.Security2;

namespace Zentanor.Tests.DotNetDllSecurity2
{
    /// <summary>The licence library is not had here, so every check must refuse.</summary>
    public class LicenceCheckTests
    {
        private static readonly FieldInfo SharedSession =
            typeof(BitAnswerAgent).GetField("bitanswer", BindingFlags.NonPublic | BindingFlags.Static);

        [Fact]
        public void ActivatingWithoutTheLicenceLibraryFailsBeforeAnyDialog()
        {
            // The activation command logs in first; with no library the call fails and no form opens.
            SharedSession.SetValue(null, null);
            try
            {
                Assert.Throws<DllNotFoundException>(() => BitAnswerAgent.ExecuteCommand(BitActions.Active));
            }
            finally
            {
                SharedSession.SetValue(null, null);
            }
        }

        [Fact]
        public void MatrixCheckOfAFeatureFailsWithoutALicenceSession()
        {
            // As the schedulers do: one proxy per feature, checked through a fresh matrix.
            IAuthenProxy proxy = new RegistedProxy().CreateBitanswerAuthenRegisted(Features.TSRA);
            var matrix = new Matrix(10, 10);

            Assert.Equal(Results.Success, matrix.Initialize(proxy));
            Assert.Equal(Results.Failed, matrix.Validate(proxy, new VersionInfo(2014)));
        }

        [Fact]
        public void ErrorControlerFailsValidationOnceRaisedUntilReset()
        {
            MultiFeature feature = MultiFeature.Create(new VersionInfo(2014), OperateTypes.And, Features.TSCF, Features.TSDRM);
            ErrorControler controler = SchedulerManager.GetErrorControler(feature);
            // The idle check compares with TResults.Success by reference.
            Assert.Same(TResults.Success, controler.Validate());
            Assert.Same(controler, SchedulerManager.GetErrorControler(
                MultiFeature.Create(new VersionInfo(2016), OperateTypes.And, Features.TSDRM, Features.TSCF)));

            Assert.True(controler.RaiseError(true));
            TResults failed = controler.Validate();
            Assert.Equal(Results.Failed, failed.Value);
            Assert.Equal(feature, failed.MFeature);

            Assert.True(controler.ResetStatus());
            Assert.Same(TResults.Success, controler.Validate());
        }
    }
}
