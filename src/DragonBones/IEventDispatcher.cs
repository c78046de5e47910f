namespace DragonBones
{
    /**
	 * @language zh_CN
	 * 事件派发接口，白鹭引擎用于监听事件;库内部用于派发事件。
	 * @see dragonBones.EventObject
	 * @version DragonBones 4.5
	 */
    public delegate void ListenerDelegate<T>(string type, T eventObject);
    /// <summary>
    /// Listeners are keyed by type string. PSPrincipal registers for EventObject.FRAME_EVENT and
    /// tells the events apart by eventObject.name inside one shared handler, so one registration
    /// per armature covers every frame event it emits.
    /// </summary>
    public interface IEventDispatcher<T>
    {
        /**
         * @language zh_CN
         * 检查是否存在指定事件的回调函数。
         * @param type 事件名。
         * @param listener 回调函数。
         * @return 是否存在。
         * @version DragonBones 4.5
         */
        bool HasEventListener(string type);

        /**
         * @language zh_CN
         * 添加事件回调函数。
         * @param type 事件名。
         * @param listener 回调函数。
         * @version DragonBones 4.5
         */
        void AddEventListener(string type, ListenerDelegate<T> listener);

        /**
		 * @language zh_CN
		 * 移除事件回调函数。
		 * @param type 事件名。
		 * @param listener 回调函数。
		 * @version DragonBones 4.5
		 */
        void RemoveEventListener(string type, ListenerDelegate<T> listener);
        /**
		 * @language zh_CN
		 * 派发事件。
		 * @param type 事件类型。
		 * @param eventObject 事件对象。
		 * @version DragonBones 4.5
		 */
        void DispatchEvent(string type, T eventObject);
    }
}
