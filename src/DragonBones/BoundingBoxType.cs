namespace DragonBones
{
	/**
	 * @language zh_CN
	 * 矩形边界框类型。
	 * @version DragonBones 5.0
	 */
	public enum BoundingBoxType
	{
		/**
		 * @language zh_CN
		 * 不报错。
		 */
		None = -1,
		/**
		 * @language zh_CN
		 * 矩形。
		 * @version DragonBones 5.0
		 */
		Rectangle = 0,
		/**
		 * @language zh_CN
		 * 椭圆。
		 * @version DragonBones 5.0
		 */
		Ellipse = 1, 
		/**
		 * @language zh_CN
		 * 多边形。
		 * @version DragonBones 5.0
		 */
		Polygon = 2
	}
}
