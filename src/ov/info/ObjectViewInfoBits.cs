/*
 * Names the bit of each view flag inside the packed bits value and reads one flag back: each
 * getter masks its bit and returns true when that bit is set. For example, bits 9 (1 + 8) make
 * GetTouchable and GetFlip true and every other getter false.
 */
namespace Brirerix.ov.info
{
	/// <summary>
	/// Flags of a view packed into the "bits" value of its config, one bit each.
	/// </summary>
	public static class ObjectViewInfoBits
	{
		public const int Touchable = 1 << 0;
		public const int Plain = 1 << 1;
		public const int PopupTarget = 1 << 2;
		public const int Flip = 1 << 3;
		public const int OverFilterDisable = 1 << 4;
		public const int MagicTouchActive = 1 << 5;
		public const int MagicTouchTarget = 1 << 6;
		public const int IsVirtual = 1 << 7;
		/// <summary>
		/// Named for disabling, unlike EnableSpineB in the view info, which defaults to true.
		/// </summary>
		public const int DisableSpineB = 1 << 8;

		public static bool GetTouchable(int bits) => (bits & Touchable) != 0;
		public static bool GetPlain(int bits) => (bits & Plain) != 0;
		public static bool GetPopupTarget(int bits) => (bits & PopupTarget) != 0;
		public static bool GetFlip(int bits) => (bits & Flip) != 0;
		public static bool GetOverFilterDisable(int bits) => (bits & OverFilterDisable) != 0;
		public static bool GetMagicTouchActive(int bits) => (bits & MagicTouchActive) != 0;
		public static bool GetMagicTouchTarget(int bits) => (bits & MagicTouchTarget) != 0;
		public static bool GetIsVirtual(int bits) => (bits & IsVirtual) != 0;
		public static bool GetDisableSpineB(int bits) => (bits & DisableSpineB) != 0;
	}
}
