namespace DragonBones
{
	/**
	 * @language zh_CN
	 * 当动画淡出时使用的淡出方式。
	 * @see dragonBones.Animation#fadeOut()
	 * @version DragonBones 3.0
	 */
	public enum AnimationFadeOutMode
	{
		/**
		 * @language zh_CN
		 * 不淡出动画。
		 * @see dragonBones.Animation#fadeIn()
		 * @version DragonBones 3.0
		 */
		None = 0,
		/**
		 * @language zh_CN
		 * 淡出同层的动画。
		 * @version DragonBones 4.5
		 */
		SameLayer = 1,
		/**
		 * @language zh_CN
		 * 淡出同组的动画。
		 * @version DragonBones 4.5
		 */
		SameGroup = 2,
		/**
		 * @language zh_CN
		 * 淡出同层并且同组的动画。
		 * @version DragonBones 4.5
		 */
		SameLayerAndGroup = 3,
		/**
		 * @language zh_CN
		 * 淡出所有动画。
		 * @version DragonBones 4.5
		 */
		All = 4
	}
}
