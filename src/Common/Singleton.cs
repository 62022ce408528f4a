/*
 * Gives each derived type T one lazily built instance, created on the first Instance read through
 * its constructor, which may be non-public.
 */
using System;

namespace BraroNia.Common

{
	/// <summary>
	/// 不需要让人继承父类的时候，需要这种静态方法
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public abstract class Singleton<T> where T : class
	{
		private static readonly Lazy<T> lazy = new Lazy<T>(() => (T)Activator.CreateInstance(typeof(T), true));

		public static T Instance
		{
			get { return lazy.Value; }
		}

		protected Singleton()
		{
		}
	}
}
