/*
 * Hands out one shared instance of T, built on first access by calling T's non-public
 * parameterless constructor through reflection.
 */
using System.Reflection;

namespace ElmeRen.Core.Utilities
{
	/// <summary>
	/// Singleton is an generic factory class for constructing singleton instances of classes
	///  which have a non-public, default constructor.	/// </summary>
	public class Singleton<T> where T : class 
	{
		Singleton() {}
       
		// Thread-safe lazy factory
		private class SingletonCreator
		{
			/// <summary>
			/// The explicit static constructor delays creation until Instance is first read, and
			/// the runtime runs the initializer once even across threads.
			/// </summary>
			static SingletonCreator(){}
			static internal readonly T instance = typeof(T).InvokeMember( typeof(T).Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.CreateInstance, null, null, null) as T;
		}

		public static T Instance { get { return SingletonCreator.instance; } }        
	}
}
