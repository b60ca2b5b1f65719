// A small working replacement of the Boo runtime calls that the scripts make (Boo.Lang is not served by
// any registry). Written from its callers: the operators work on boxed numbers, the rest by reflection.
using System;
using System.Reflection;

namespace Boo.Lang
{
	public static class Builtins
	{
		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Numbers only: two ints are compared as ints, any other pair of numbers as floats.
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			bool ints = lhs is int && rhs is int;
			float a = Convert.ToSingle(lhs), b = Convert.ToSingle(rhs);
			switch (operatorName)
			{
				case "op_LessThan": return ints ? (int)lhs < (int)rhs : a < b;
				case "op_GreaterThanOrEqual": return ints ? (int)lhs >= (int)rhs : a >= b;
			}
			throw new NotSupportedException(operatorName);
		}

		public static int UnboxInt32(object value)
		{
			return Convert.ToInt32(value);
		}

		public static bool ToBool(object value)
		{
			switch (value)
			{
				case null: return false;
				case bool b: return b;
				case UnityEngine.Object o: return o;
				case IConvertible n when n.GetTypeCode() >= TypeCode.SByte && n.GetTypeCode() <= TypeCode.Decimal:
					return Convert.ToDouble(n) != 0;
			}
			return true;
		}

		// A public property or field of that name.
		public static void SetProperty(object target, string name, object value)
		{
			Type type = target.GetType();
			PropertyInfo property = type.GetProperty(name);
			if (property != null)
				property.SetValue(target, value);
			else
				type.GetField(name).SetValue(target, value);
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			return object.Equals(lhs, rhs);
		}

		public static object Coerce(object value, Type toType)
		{
			return value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
		}
	}
}
