/*
 * VALUE places an int type ahead of a sequential VAL, while VAL_Expl instead pins each field to a
 * fixed byte offset.
 */
using System.Runtime.InteropServices;

namespace Obsaro
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct VALUE
    {
        /// <summary>
        /// The type code comes first, and the VAL after it is copied inline.
        /// </summary>
        public int type;

        public VAL klktypes;
    }

    /// <summary>
    /// Represents Union in original C-style data format.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct VAL_Expl
    {
        [FieldOffset(0)]
        public bool dig;

        [FieldOffset(1)]
        public short ana;

        [FieldOffset(3)]
        public float flt;

        [FieldOffset(8)]
        public string str;

        [FieldOffset(135)]
        public int longana;
    }
}
