namespace DragonBones
{
	/**
	 * @language zh_CN
	 * 动作类型。
	 * @version DragonBones 3.0
	 */
	public enum ActionType 
	{
		/**
		 * @language zh_CN
		 * 不报错。
		 * @version DragonBones 3.0
		 */
		None = -1,
		/**
		 * @language zh_CN
		 * 在指定的时间播放动画。
		 * @version DragonBones 3.0
		 */
		Play = 0
	}
}
