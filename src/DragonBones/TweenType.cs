/*
 * Internal three-valued tween setting: None, Once or Always, numbered 0 to 2.
 */
namespace DragonBones
{
	/**
	 * @private
	 */
	internal enum TweenType 
	{
		None = 0,
		Once = 1,
		Always = 2
	}
}
