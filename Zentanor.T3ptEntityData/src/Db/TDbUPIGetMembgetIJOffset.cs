using System;
using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.Db;

namespace Zentanor.T3ptEntityData.Db
{
    public class TDbUPIGetMembgetIJOffset
    {
        public TDbUPIGetMembgetIJOffset()
        {
            Init();
        }

        /// <summary>
        /// Init is private, so a record cannot be reset after construction; create a new one
        /// instead.
        /// </summary>
        private void Init()
        {
            mDataHand = 0;
            mHandI = 0;
            mOffsetI = new TDbVector3();
            mHandJ = 0;
            mOffsetJ = new TDbVector3();
            oSuccess = false;
        }

        public Int32 mDataHand;
        public Int32 mHandI;
        public TDbVector3 mOffsetI;
        public Int32 mHandJ;
        public TDbVector3 mOffsetJ;
        public Boolean oSuccess;
    }
}
