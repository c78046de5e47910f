namespace DragonBones
{
	/**
	 * @private
	 */
	public enum DisplayType 
	{
		/**
		 * @language zh_CN
		 * 不报错。
		 */
		None = -1,
		/**
		 * @language zh_CN
		 * 普通图片插槽。
		 * @version DragonBones 3.0
		 */
		Image = 0,
		/**
		 * @language zh_CN
		 * 骨架插槽。
		 * @version DragonBones 3.0
		 */
		Armature = 1,
		/**
		 * @language zh_CN
		 * 网格插槽。
		 * @version DragonBones 5.0
		 */
		Mesh = 2,
		/**
		 * @language zh_CN
		 * 矩形边界框插槽。
		 * @version DragonBones 5.0
		 */
		BoundingBox = 3
	}
}
