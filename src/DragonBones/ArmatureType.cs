namespace DragonBones
{
	/**
	 * @language zh_CN
	 * 骨架类型。
	 * @version DragonBones 3.0
	 */
	public enum ArmatureType 
	{
		/**
		 * @language zh_CN
		 * 不报错。
		 */
		None = -1,
		/**
		 * @language zh_CN
		 * 骨架。
		 * @version DragonBones 3.0
		 */
		Armature = 0,
		/**
		 * @language zh_CN
		 * 影片剪辑。
		 * @version DragonBones 3.0
		 */
		MovieClip = 1,

		/**
		 * @language zh_CN
		 * 舞台。(特殊类型)
		 * @version DragonBones 3.0
		 */
		Stage = 2
	}
}
