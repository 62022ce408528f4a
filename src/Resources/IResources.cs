/*
 * Declares loading a resource of reference type T from a path.
 */
namespace BraroNia.Resources

{
	public interface IResources
	{
		T Load<T>(string resPath) where T : class;
	}
}
