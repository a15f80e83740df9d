// Stand-in for Android's Java bridge on a device (there is no device or Java VM here): keeps the
// Java class name and prints each call with its arguments.
using System;

namespace UnityEngine {

	/// <summary>
	/// Stand-in for a Java object reached through the bridge; an object that a call returns is named
	/// after that call.
	/// </summary>
	public class AndroidJavaObject {
		string className;

		public AndroidJavaObject (string className, params object[] args) {
			this.className = className;
			Console.WriteLine ("Android: new " + className + "(" + string.Join (", ", args) + ")");
		}

		protected AndroidJavaObject (string description, bool returned) {
			className = description;
		}

		public void Call (string methodName, params object[] args) {
			Print (methodName, args);
		}

		public T Call<T> (string methodName, params object[] args) {
			return Returned<T> (Print (methodName, args));
		}

		public T CallStatic<T> (string methodName, params object[] args) {
			return Returned<T> (Print (methodName, args));
		}

		public T GetStatic<T> (string fieldName) {
			return Returned<T> (className + "." + fieldName);
		}

		string Print (string methodName, object[] args) {
			string call = className + "." + methodName + "(" + string.Join (", ", args) + ")";
			Console.WriteLine ("Android: " + call);
			return call;
		}

		static T Returned<T> (string description) {
			return typeof (T) == typeof (AndroidJavaObject) ? (T)(object)new AndroidJavaObject (description, true) : default (T);
		}

		public override string ToString () {
			return className;
		}
	}

	/// <summary>
	/// Stand-in for a Java class reached through the bridge, for its static members.
	/// </summary>
	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className, true) {
		}
	}
}
