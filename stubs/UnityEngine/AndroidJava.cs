// Stand-in for UnityEngine.AndroidJavaObject and AndroidJavaClass (Unity engine): there is no Java VM, so creating one fails as a missing Java class does.
using System;

namespace UnityEngine
{
	public sealed class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message) { }
	}

	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args)
		{
			throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
		}

		static Exception NoVm() { return new AndroidJavaException("java.lang.NoClassDefFoundError: no Java VM"); }

		public void Call(string methodName, params object[] args) { throw NoVm(); }
		public T Call<T>(string methodName, params object[] args) { throw NoVm(); }
		public void CallStatic(string methodName, params object[] args) { throw NoVm(); }
		public T CallStatic<T>(string methodName, params object[] args) { throw NoVm(); }
		public T GetStatic<T>(string fieldName) { throw NoVm(); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
