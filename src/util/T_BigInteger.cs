/*
 * Wraps System.Numerics.BigInteger so amounts can grow past long; int and long convert into it
 * implicitly, it converts back to BigInteger, and arithmetic, comparison, equality, text and
 * parsing all use the wrapped value.
 */
using System.Numerics;

namespace BO.util
{
	/// <summary>
	/// Whole-number amount of money or energy without an upper limit.
	/// </summary>
	public struct T_BigInteger
	{
		/// <summary>
		/// A default instance holds BigInteger zero, since the field starts at its default.
		/// </summary>
		BigInteger value;

		public T_BigInteger (BigInteger v)
		{
			value = v;
		}

		public static implicit operator T_BigInteger (int v)
		{
			return new T_BigInteger (v);
		}

		public static implicit operator T_BigInteger (long v)
		{
			return new T_BigInteger (v);
		}

		public static implicit operator BigInteger (T_BigInteger v)
		{
			return v.value;
		}

		public static T_BigInteger operator + (T_BigInteger a, T_BigInteger b) { return new T_BigInteger (a.value + b.value); }
		public static T_BigInteger operator - (T_BigInteger a, T_BigInteger b) { return new T_BigInteger (a.value - b.value); }
		public static T_BigInteger operator * (T_BigInteger a, T_BigInteger b) { return new T_BigInteger (a.value * b.value); }
		/// <summary>
		/// Division truncates toward zero, as BigInteger does: 7 / 2 gives 3, and dividing by zero
		/// throws DivideByZeroException.
		/// </summary>
		public static T_BigInteger operator / (T_BigInteger a, T_BigInteger b) { return new T_BigInteger (a.value / b.value); }
		public static bool operator < (T_BigInteger a, T_BigInteger b) { return a.value < b.value; }
		public static bool operator <= (T_BigInteger a, T_BigInteger b) { return a.value <= b.value; }
		public static bool operator > (T_BigInteger a, T_BigInteger b) { return a.value > b.value; }
		public static bool operator >= (T_BigInteger a, T_BigInteger b) { return a.value >= b.value; }
		public static bool operator == (T_BigInteger a, T_BigInteger b) { return a.value == b.value; }
		public static bool operator != (T_BigInteger a, T_BigInteger b) { return a.value != b.value; }

		public override bool Equals (object obj)
		{
			return obj is T_BigInteger && ((T_BigInteger)obj).value == value;
		}

		public override int GetHashCode ()
		{
			return value.GetHashCode ();
		}

		public override string ToString ()
		{
			return value.ToString ();
		}

		/// <summary>
		/// BigInteger.Parse throws on null or non-numeric text; ToString and Parse round-trip,
		/// which lets the tests compare saved strings with the live values.
		/// </summary>
		public static T_BigInteger Parse (string s)
		{
			return new T_BigInteger (BigInteger.Parse (s));
		}
	}
}
