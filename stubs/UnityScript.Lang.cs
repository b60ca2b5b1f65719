// A small working replacement of the UnityScript runtime calls that the scripts make (UnityScript.Lang is
// not served by any registry): members are looked up by name with reflection.
using System;
using System.Linq;
using System.Reflection;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		// A public property or field of that name.
		public static object GetProperty(object target, string name)
		{
			Type type = target.GetType();
			PropertyInfo property = type.GetProperty(name);
			return property != null ? property.GetValue(target) : type.GetField(name).GetValue(target);
		}

		// The public method of that name whose parameters take the arguments.
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			MethodInfo method = target.GetType().GetMethods().First(m => m.Name == name && !m.IsGenericMethod && Fits(m.GetParameters(), args));
			return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static bool Fits(ParameterInfo[] parameters, object[] args)
		{
			if (parameters.Length != args.Length)
				return false;
			for (int i = 0; i < args.Length; i++)
				if (args[i] == null ? parameters[i].ParameterType.IsValueType : !parameters[i].ParameterType.IsInstanceOfType(args[i]))
					return false;
			return true;
		}
	}

	public static class Extensions
	{
		public static int get_length(Array array)
		{
			return array.Length;
		}
	}
}
