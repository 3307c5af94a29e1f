// Stand-in for Unity's bridge to Android's Java classes. The phone is not here: each call is
// printed, a string field answers with its own name and an object call with a new stand-in object.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		static string Show(object[] args)
		{
			return string.Join(", ", Array.ConvertAll(args, a => a is AndroidJavaObject o ? o.className : "" + a));
		}

		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("[android] " + className + "." + methodName + "(" + Show(args) + ")");
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return Answer<T>(methodName);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return Answer<T>(methodName);
		}

		public T GetStatic<T>(string fieldName)
		{
			return Answer<T>(fieldName);
		}

		T Answer<T>(string name)
		{
			if (typeof(T) == typeof(string)) return (T)(object)name;
			return (T)(object)new AndroidJavaObject(className + "." + name);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
