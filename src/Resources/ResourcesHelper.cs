/*
 * Singleton that forwards Load to an IResources given through Inject; before Inject, Load throws
 * NullReferenceException.
 */
using BraroNia.Common;

namespace BraroNia.Resources

{
	/// <summary>
	/// 资源加载器
	/// </summary>
	public class ResourcesHelper : Singleton<ResourcesHelper>, IResources, Inject<IResources>
	{
		private IResources _resources;

		public T Load<T>(string resPath) where T : class
		{
			return _resources.Load<T>(resPath);
		}

		public void Inject(IResources t)
		{
			_resources = t;
		}
	}
}
