namespace DragonBones
{
	/**
	 * @language zh_CN
	 * 插槽内容的混合模式。
	 * @see dragonBones.Slot#blendMode
	 * @version DragonBones 3.0
	 */
	public enum BlendMode 
	{
		/**
		 * @language zh_CN
		 * 不支持的模式。
		 */
		None = -1,
		/**
		 * @language zh_CN
		 * 正常。
		 * @version DragonBones 3.0
		 */
		Normal = 0,
		/**
		 * @language zh_CN
		 * 叠加。
		 * @version DragonBones 3.0
		 */
		Add = 1,
		/**
		 * @language zh_CN
		 * 遮罩。
		 * (根据Alpha通道不同，产生不同的透明效果)
		 * @version DragonBones 4.5
		 */
		Alpha = 2,
		/**
		 * @language zh_CN
		 * 变暗。
		 * @version DragonBones 4.5
		 */
		Darken = 3,
		/**
		 * @language zh_CN
		 * 差异。
		 * @version DragonBones 4.5
		 */
		Difference = 4,
		/**
		 * @language zh_CN
		 * 擦除。
		 * @version DragonBones 4.5
		 */
		Erase = 5,
		/**
		 * @language zh_CN
		 * 强光。
		 * @version DragonBones 4.5
		 */
		HardLight = 6,
		/**
		 * @language zh_CN
		 * 反相。
		 * 需要使用 (1-B) 转化为正片叠底
		 * @version DragonBones 4.5
		 */
		Invert = 7,
		/**
		 * @language zh_CN
		 * 图层。
		 * @version DragonBones 4.5
		 */
		Layer = 8,
		/**
		 * @language zh_CN
		 * 变亮。
		 * @version DragonBones 4.5
		 */
		Lighten = 9,
		/**
		 * @language zh_CN
		 * 正片叠底。
		 * @version DragonBones 4.5
		 */
		Multiply = 10,
		/**
		 * @language zh_CN
		 * 叠加。
		 * @version DragonBones 4.5
		 */
		Overlay = 11,
		/**
		 * @language zh_CN
		 * 滤色。
		 * @version DragonBones 4.5
		 */
		Screen = 12,
		/**
		 * @language zh_CN
		 * 减去。
		 * @version DragonBones 4.5
		 */
		Subtract = 13,
	}
}
