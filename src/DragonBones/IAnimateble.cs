/*
 * Contract for objects advanced by elapsed time and bound to a WorldClock.
 */
namespace DragonBones
{
	/**
	 * @private
	 */
	public interface IAnimateble
	{
		void AdvanceTime(float passedTime);
		WorldClock clock { get; set; }
	}
}
