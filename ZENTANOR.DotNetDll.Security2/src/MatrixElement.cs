/*
 * A serializable grid point holding X and Y, plus a depth, a next key and an owning Matrix that
 * are not serialized; the setters are internal, so only this assembly changes them. Equals
 * compares X, Y, owner and Next, while the hash uses only X and Y through ToString.
 */
using System;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 矩阵单元具体的每个点对象的结构
    /// </summary>
    [Serializable]
    public sealed class MatrixElement
    {
        int _x = 0;
        int _y = 0;
        /// <summary>
        /// After deserialization only X and Y carry values; Dephi is 0 and Next and Onwer are null.
        /// </summary>
        [NonSerialized]
        int _Dephi = 0;
        [NonSerialized]
        string _Next = null;
        [NonSerialized]
        Matrix _onwer = null;

        public MatrixElement()
        {
            // -1 marks coordinates that are not yet placed; a new element prints as "X = -1, Y =
            // -1".
            _x = -1;
            _y = -1;
            _onwer = null;
            this.Dephi = 0;
            this.Next = null;
        }

        public string Next
        {
            get { return _Next; }
            internal set
            {
                _Next = value;
            }
        }

        public int X
        {
            get { return _x; }
            internal set
            {
                this._x = value;
            }
        }

        public int Y
        {
            get { return _y; }
            internal set
            {
                this._y = value;
            }
        }

        public Matrix Onwer
        {
            get { return _onwer; }
            internal set
            {
                this._onwer = value;
            }
        }

        public int Dephi
        {
            get { return _Dephi; }
            internal set
            {
                this._Dephi = value;
            }
        }

        public override bool Equals(object obj)
        {
            MatrixElement m = obj as MatrixElement;
            if (m == null)
                return false;
            // Onwer is compared with ==, and Next by string value; two elements at the same point
            // with different Next values are not equal.
            if (m.X == this.X 
                && m.Y == this.Y 
                && m.Onwer == this.Onwer
                && m.Next == this.Next)
                return true;
            return false;
        }

        public override string ToString()
        {
            return string.Format("X = {0}, Y = {1}", X, Y);
        }

        public override int GetHashCode()
        {
            // Hashing the "X = 1, Y = 2" text keeps the hash consistent with Equals, since equal
            // elements share X and Y; elements differing only in owner or Next share a hash.
            return ToString().GetHashCode();
        }
    }

}
