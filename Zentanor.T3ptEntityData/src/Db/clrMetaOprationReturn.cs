/*
 * Carries a handle and a success flag from an operation; Init resets them to 0 and false.
 */
namespace Zentanor.T3ptEntityData.Db
{
    public class clrMetaOprationReturn
    {
        void Init()
        {
            this.mHandle = 0;
            this.OSuccess = false;
        }

        public long mHandle { get; set; }
        public bool OSuccess { get; set; }
    }
}
