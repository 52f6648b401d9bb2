/*
 * Holds a data handle, a class type string, joint node category, member and component type codes,
 * a mark data id, and an oSuccess flag. Init, run by the constructor, resets each of them to zero,
 * empty or false.
 */
using System;

namespace Zentanor.T3ptEntityData.Ge
{
    public class TDbClrgetJointNodeDetailInformation
    {
        public Int64 mDataHand;
        public string mClassType;
        public Int64 mJointNodeCategory;
        public Int64 mJointNodeMembType;
        public Int64 mJointComponentType;
        public Int64 mMarkDataID;
        public bool oSuccess;

        public TDbClrgetJointNodeDetailInformation()
        {
            Init();
        }

        public void Init()
        {
            mDataHand = 0;
            mClassType = "";
            mJointNodeMembType = 0;
            mJointComponentType = 0;
            mMarkDataID = 0;
            mJointNodeCategory = 0;
            oSuccess = false;
        }
    }
}
