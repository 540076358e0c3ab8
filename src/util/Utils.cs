using System.Numerics;
using UnityEngine;

namespace BO.util
{
	public static class Utils
	{
		/// <summary>
		/// The popups stand in the scene under PopupMgr's goParent, so this finds the child of that name.
		/// </summary>
		public static GameObject LoadPopupPrefab (GameObject parent, string name)
		{
			return parent.transform.Find (name).gameObject;
		}

		public static GameObject LoadPrefabTuto (GameObject parent, int stage, int sub)
		{
			return Object.Instantiate (Resources.Load<GameObject> ("Prefabs/Tuto/Tuto_" + stage + "_" + sub), parent.transform);
		}

		public static GameObject LoadPrefabJobImg (GameObject parent, int idx)
		{
			return Object.Instantiate (Resources.Load<GameObject> ("Prefabs/Job/JobImg_" + idx), parent.transform);
		}

		public static string formatNumber2 (int value)
		{
			return formatNumberBI (value);
		}

		/// <summary>
		/// Values under 1000 print whole; larger ones with two decimals (cut, not rounded) and a unit
		/// per power of 1000: K, M, B, T, then aa, ab, ac ...
		/// </summary>
		public static string formatNumberBI (T_BigInteger value)
		{
			BigInteger v = value;
			if (BigInteger.Abs (v) < 1000)
				return v.ToString ();
			int unit = -1;
			BigInteger scaled = v * 100;
			while (BigInteger.Abs (v) >= 1000) {
				v /= 1000;
				scaled /= 1000;
				unit++;
			}
			string sUnit = unit < 4 ? "KMBT".Substring (unit, 1) : "" + (char)('a' + (unit - 4) / 26) + (char)('a' + (unit - 4) % 26);
			return (scaled / 100) + "." + BigInteger.Abs (scaled % 100).ToString ().PadLeft (2, '0') + sUnit;
		}

		public static int RandomRange (int min, int max)
		{
			return Random.Range (min, max);
		}
	}
}
