using UnityEngine;

namespace Xft
{
    /// <summary>
    /// Each field is a ushort, so every coordinate and size is limited to 0 through 65535.
    /// </summary>
    public struct EanFrame
    {

        public ushort X; // horizontal position from left
        public ushort Y;
        public ushort Width;
        public ushort Height;
    } // struct EanFrame

} // namespace Xft
