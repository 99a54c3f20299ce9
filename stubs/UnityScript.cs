// Stand-in for the runtime of compiled UnityScript and Boo: only what WrongPath_Script.GetPath calls.
using System;
using System.Collections;
using UnityEngine;

namespace UnityScript.Lang
{
	public class Array : ArrayList
	{
		public int length => Count;

		public static explicit operator Array(Component[] items)
		{
			Array array = new Array();
			array.AddRange(items);
			return array;
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object items) => ((IEnumerable)items).GetEnumerator();

		// UnityScript writes a changed loop variable back here; the loops in src/ never change it.
		public static void Update(IEnumerator enumerator, object value) { }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type type) => type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type);
	}
}
