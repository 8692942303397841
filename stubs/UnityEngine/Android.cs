// Plain stand-in for the Unity engine (not Unity's code): the bridge to the Android activity. The
// activity is a stand-in too: it prints each call with its arguments and answers default values.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public void Call(string methodName, params object[] args) { Print(methodName, args); }

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			Print(methodName, args);
			return default(ReturnType);
		}

		static void Print(string methodName, object[] args)
		{
			Console.WriteLine("activity: " + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }

		/// <summary>com.unity3d.player.UnityPlayer.currentActivity is the only field asked for.</summary>
		public FieldType GetStatic<FieldType>(string fieldName) where FieldType : AndroidJavaObject, new()
		{
			return new FieldType();
		}
	}
}
