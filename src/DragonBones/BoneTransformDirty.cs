/*
 * Internal three-level setting: None, Self or All, numbered 0 to 2.
 */
namespace DragonBones
{
	/**
	 * @private
	 */
	internal enum BoneTransformDirty 
	{
		None = 0,
		Self = 1,
		All = 2
	}
}
