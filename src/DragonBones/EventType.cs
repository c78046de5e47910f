namespace DragonBones
{
	/**
	 * @private
	 */
	public enum EventType 
	{
		/**
		 * @language zh_CN
		 * 不报错。
		 */
		None = -1,
		/**
		 * @language zh_CN
		 * 帧事件。
		 * @version DragonBones 3.0
		 */
		Frame = 10,
		/**
		 * @language zh_CN
		 * 声音事件。
		 * @version DragonBones 3.0
		 */
		Sound = 11
	}
}
