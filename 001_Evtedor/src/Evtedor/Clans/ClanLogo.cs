/*
 * Describes a clan emblem as four byte indices (a front shape, its color, a back shape and its
 * color) and packs them into one int for storage and requests. The int puts the front index in the
 * highest byte and the back color in the lowest; the private int constructor unpacks the same
 * layout, so ToInt and the implicit conversion from int round-trip exactly. Equality compares the
 * four indices one by one.
 */
using Evtedor.Clan;
using Elravan.Server;
using Evtedor.Extension;
using Elravan.Log;
using haxe.root;
using lanvetor.evtedor.clanData;
using Evtedor.Social;

namespace Evtedor.Clans
{
    public struct ClanLogo
    {
        public ClanLogo(byte front, byte frontColor, byte back, byte backColor)
        {
            _frontIndex = front;
            _frontColorIndex = frontColor;
            _backIndex = back;
            _backColorIndex = backColor;
        }

        /// <summary>
        /// Each shift brings one byte down and the mask keeps only its eight bits, so the sign bits
        /// of a negative int do not leak into any field.
        /// </summary>
        private ClanLogo(int logo)
        {
            _frontIndex = (byte) ((logo >> 24) & 0xFF);
            _frontColorIndex = (byte) ((logo >> 16) & 0xFF);
            _backIndex = (byte) ((logo >> 8) & 0xFF);
            _backColorIndex = (byte) (logo & 0xFF);
        }

        private readonly byte _frontIndex;
        private readonly byte _frontColorIndex;
        private readonly byte _backIndex;
        private readonly byte _backColorIndex;

        public byte FrontIndex { get { return _frontIndex; } }
        public byte FrontColorIndex { get { return _frontColorIndex; } }
        public byte BackIndex { get { return _backIndex; } }
        public byte BackColorIndex { get { return _backColorIndex; } }

        public static implicit operator ClanLogo(int logo)
        {
            return new ClanLogo(logo);
        }

        /// <summary>
        /// Example: front 1, front color 2, back 3, back color 4 gives 0x01020304, which is
        /// 16909060; a front index of 128 or more sets the sign bit and yields a negative number.
        /// </summary>
        public int ToInt()
        {
            return (FrontIndex << 24) | (FrontColorIndex << 16) | (BackIndex << 8) | BackColorIndex;
        }

        /// <summary>
        /// Sends the packed int as decimal text, e.g. "16909060" for the logo in the example above.
        /// </summary>
        public string ConvertForRequest()
        {
            return ToInt().ToString();
        }

        public override string ToString()
        {
            return string.Format("Front: {0}, FColor: {1}, Back: {2}, BColor: {3}", FrontIndex, FrontColorIndex, BackIndex, BackColorIndex);
        }

        #region Equality

        public static bool operator ==(ClanLogo logo1, ClanLogo logo2)
        {
            return logo1.FrontIndex == logo2.FrontIndex
                && logo1.FrontColorIndex == logo2.FrontColorIndex
                && logo1.BackIndex == logo2.BackIndex
                && logo1.BackColorIndex == logo2.BackColorIndex;
        }

        public static bool operator !=(ClanLogo logo1, ClanLogo logo2)
        {
            return !(logo1 == logo2);
        }

        public override bool Equals(object obj)
        {
            return obj is ClanLogo && (this == (ClanLogo)obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
    }
}
