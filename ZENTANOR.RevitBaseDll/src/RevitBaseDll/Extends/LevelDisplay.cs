/*
 * Wraps a non-null Revit Level so it can be shown by name and compared. ToString gives Level.Name,
 * equality defers to Level.IsEqual, and the hash is taken from the name.
 */
using System;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 标高
    /// </summary>
    public  class LevelDisplay : IEquatable<LevelDisplay>
    {
        public Level Level { get; private set; }

        public LevelDisplay(Level level)
        {
            if (level == null)
            {
                // Rejecting null here lets ToString, hashing and Equals read Level without checks.
                throw new ArgumentNullException("level");
            }
            Level = level;
        }

        public override string ToString()
        {
            return Level.Name;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as LevelDisplay);
        }

        public bool Equals(LevelDisplay other)
        {
            if (other == null)
            {
                return false;
            }

            return Level.IsEqual(other.Level);

        }
    }
}
