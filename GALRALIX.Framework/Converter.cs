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
				if (obj == System.DBNull.Value)
				{
					return null;
				}
				TypeCode typeCode = Type.GetTypeCode(typeof(T));
				string str = Convert.ToString(obj);
				switch (typeCode)
				{
					case TypeCode.Boolean:
						{
							bool flag = false;
							if (bool.TryParse(str, out flag))
							{
								return flag;
							}
							break;
						}
					case TypeCode.Char:
						char ch = '\0';
						if (char.TryParse(str, out ch))
						{
							return ch;
						}
						break;
					case TypeCode.SByte:
						sbyte num = 0;
						if (sbyte.TryParse(str, out num))
						{
							return num;
						}
						break;

					case TypeCode.Byte:
						byte num2 = 0;
						if (byte.TryParse(str, out num2))
						{
							return num2;
						}
						break;

					case TypeCode.Int16:
						short num3 = 0;
						if (short.TryParse(str, out num3))
						{
							return num3;
						}
						break;

					case TypeCode.UInt16:
						ushort num4 = 0;
						if (ushort.TryParse(str, out num4))
						{
							return num4;
						}
						break;

					case TypeCode.Int32:
						int num5 = 0;
						if (int.TryParse(str, out num5))
						{
							return num5;
						}
						break;

					case TypeCode.UInt32:
						uint num6 = 0;
						if (uint.TryParse(str, out num6))
						{
							return num6;
						}
						break;

					case TypeCode.Int64:
						long num7 = 0L;
						if (long.TryParse(str, out num7))
						{
							return num7;
						}
						break;

					case TypeCode.UInt64:
						ulong num8 = 0uL;
						if (ulong.TryParse(str, out num8))
						{
							return num8;
						}
						break;

					case TypeCode.Single:
						float num9 = 0f;
						if (float.TryParse(str, out num9))
						{
							return num9;
						}
						break;

					case TypeCode.Double:
						double num10 = 0.0;
						if (double.TryParse(str, out num10))
						{
							return num10;
						}
						break;

					case TypeCode.Decimal:
						decimal num11 = 0M;
						if (decimal.TryParse(str, out num11))
						{
							return num11;
						}
						break;

					case TypeCode.DateTime:
						DateTime time = DateTime.Now;
						if (DateTime.TryParse(str, out time))
						{
							return time;
						}
						break;

					case TypeCode.String:
						if (!string.IsNullOrEmpty(str))
						{
							return str.ToString();
						}
						break;

					case TypeCode.Object:
						if (typeof(T).IsAssignableFrom(typeof(byte[])))
						{
							return (byte[])obj;
						}
						if (typeof(T).IsAssignableFrom(typeof(DateTime)))
						{
							DateTime time2 = DateTime.Now;
							if (DateTime.TryParse(str, out time2))
							{
								return time2;
							}
						}
						else if (typeof(T).IsAssignableFrom(typeof(double)))
						{
							double num12 = 0.0;
							if (double.TryParse(str, out num12))
							{
								return num12;
							}
						}
						else if (typeof(T).IsAssignableFrom(typeof(float)))
						{
							float num13 = 0f;
							if (float.TryParse(str, out num13))
							{
								return num13;
							}
						}
						break;

					default:
						break;
				}
			}
			return null;
		}

		public static object To(object obj)
		{
			if (obj == null)
				return DBNull.Value;
			else
				return obj;
		}
	}
}
