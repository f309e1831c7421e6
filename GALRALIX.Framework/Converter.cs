/*
 * Converts an arbitrary value to a requested type by formatting it as a string and parsing that
 * text with the parser for the target type's TypeCode. Failed parses, unsupported types and null
 * input all end as default(T) instead of an exception. The untyped To goes the other way and turns
 * null into DBNull.Value.
 */
using System;

namespace GALRALIX.Framework
{
	/// <summary>
	/// 数据类型转换
	/// </summary>
	public class Converter
	{
		/// <summary>
		/// 数据类型转换
		/// </summary>
		/// <typeparam name="T">目标数据类型</typeparam>
		/// <param name="obj">要转换的值</param>
		public static T To<T>(object obj)
		{
			// ConvertToSpecifiedType returns null on any failure. Casting that null to a value
			// type throws, which the catch turns into default(T). For example, To<int>("abc")
			// gives 0.
			try
			{
				return (T)ConvertToSpecifiedType<T>(obj);
			}
			catch
			{
				return default(T);
			}
		}

		private static object ConvertToSpecifiedType<T>(object obj)
		{
			if (obj != null)
			{
				// DBNull is treated like a missing value, so for example To<string>(DBNull.Value)
				// gives null.
				if (obj == System.DBNull.Value)
				{
					return null;
				}
				TypeCode typeCode = Type.GetTypeCode(typeof(T));
				// Every branch parses this text, so the input's own type matters only through its
				// string form. For example, To<byte>(300) formats as "300", fails byte.TryParse
				// and yields 0.
				string str = Convert.ToString(obj);
				switch (typeCode)
				{
					case TypeCode.Boolean:
						{
							bool boolValue = false;
							// bool.TryParse accepts only "True"/"False" text in any case, so
							// To<bool>(1) formats as "1", fails and ends as false.
							if (bool.TryParse(str, out boolValue))
							{
								return boolValue;
							}
							break;
						}
					case TypeCode.Char:
						char charValue = '\0';
						// Succeeds only when the text is exactly one character. For example, "ab"
						// fails.
						if (char.TryParse(str, out charValue))
						{
							return charValue;
						}
						break;
					case TypeCode.SByte:
						sbyte sbyteValue = 0;
						if (sbyte.TryParse(str, out sbyteValue))
						{
							return sbyteValue;
						}
						break;

					case TypeCode.Byte:
						byte byteValue = 0;
						if (byte.TryParse(str, out byteValue))
						{
							return byteValue;
						}
						break;

					case TypeCode.Int16:
						short shortValue = 0;
						if (short.TryParse(str, out shortValue))
						{
							return shortValue;
						}
						break;

					case TypeCode.UInt16:
						ushort ushortValue = 0;
						if (ushort.TryParse(str, out ushortValue))
						{
							return ushortValue;
						}
						break;

					case TypeCode.Int32:
						int intValue = 0;
						if (int.TryParse(str, out intValue))
						{
							return intValue;
						}
						break;

					case TypeCode.UInt32:
						uint uintValue = 0;
						if (uint.TryParse(str, out uintValue))
						{
							return uintValue;
						}
						break;

					case TypeCode.Int64:
						long longValue = 0L;
						if (long.TryParse(str, out longValue))
						{
							return longValue;
						}
						break;

					case TypeCode.UInt64:
						ulong ulongValue = 0uL;
						if (ulong.TryParse(str, out ulongValue))
						{
							return ulongValue;
						}
						break;

					case TypeCode.Single:
						float floatValue = 0f;
						if (float.TryParse(str, out floatValue))
						{
							return floatValue;
						}
						break;

					case TypeCode.Double:
						double doubleValue = 0.0;
						if (double.TryParse(str, out doubleValue))
						{
							return doubleValue;
						}
						break;

					case TypeCode.Decimal:
						decimal decimalValue = 0M;
						if (decimal.TryParse(str, out decimalValue))
						{
							return decimalValue;
						}
						break;

					case TypeCode.DateTime:
						// TryParse always overwrites this starting value, and a failed parse
						// returns null below, so the initial DateTime.Now never reaches the
						// caller.
						DateTime dateTimeValue = DateTime.Now;
						if (DateTime.TryParse(str, out dateTimeValue))
						{
							return dateTimeValue;
						}
						break;

					case TypeCode.String:
						// An empty string is reported as null, so To<string>("") returns null
						// rather than "".
						if (!string.IsNullOrEmpty(str))
						{
							return str;
						}
						break;

					case TypeCode.Object:
						// Reached for types without a primitive TypeCode. For T = object, this
						// test is true, so the input is returned unchanged.
						if (typeof(T).IsAssignableFrom(typeof(byte[])))
						{
							return typeof(T).IsInstanceOfType(obj) ? obj : null;
						}
						// Nullable targets such as DateTime?, double? and float? pass these
						// IsAssignableFrom checks and are parsed like their underlying types.
						// Other nullables, such as int?, fall through to null.
						if (typeof(T).IsAssignableFrom(typeof(DateTime)))
						{
							DateTime assignableDateTime = DateTime.Now;
							if (DateTime.TryParse(str, out assignableDateTime))
							{
								return assignableDateTime;
							}
						}
						else if (typeof(T).IsAssignableFrom(typeof(double)))
						{
							double assignableDouble = 0.0;
							if (double.TryParse(str, out assignableDouble))
							{
								return assignableDouble;
							}
						}
						else if (typeof(T).IsAssignableFrom(typeof(float)))
						{
							float assignableFloat = 0f;
							if (float.TryParse(str, out assignableFloat))
							{
								return assignableFloat;
							}
						}
						break;

					default:
						break;
				}
			}
			return null;
		}

		/// <summary>
		/// The inverse of the DBNull check above: null becomes DBNull.Value, and any other value is
		/// passed through as is.
		/// </summary>
		public static object To(object obj)
		{
			if (obj == null)
				return DBNull.Value;
			else
				return obj;
		}
	}
}
