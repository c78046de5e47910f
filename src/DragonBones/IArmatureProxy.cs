namespace DragonBones
{
	/**
	 * @language zh_CN
	 * 骨架代理接口，可以使用该接口来扩展视图层的功能。
	 * @version DragonBones 4.5
	 */
	public interface IArmatureProxy : IEventDispatcher<EventObject>
	{
		/**
		 * @private
		 */
		void _onClear();
		/**
		 * @language zh_CN
		 * 释放组件。
		 * @version DragonBones 3.0
		 */
		void Dispose(bool disposeProxy);
		/**
		 * @language zh_CN
		 * 骨架。
		 * @version DragonBones 3.0
		 */
	    Armature armature { get; }
        /**
		 * @language zh_CN
		 * 动画。
		 * @version DragonBones 4.5
         */
        Animation animation { get; }
    }
}
