/*
 * Bit-flag region codes. Each side owns one bit, so sides combine by OR.
 */
namespace DragonBones
{
	/**
	 * @private
	 */
	internal enum OutCode 
	{
		InSide = 0, // 00000
		Left = 1, // 00001
		Right = 2, // 00010
		Top = 4, // 00100
		Bottom = 8 // 01000
	}
}
