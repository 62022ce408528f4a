/*
 * Declares start, repeated update and destroy hooks for an object's lifetime.
 */
namespace BraroNia.Common

{
	public interface ILifeCycle
	{
		void Start();

		void Update();

		void Destroy();
	}
}
