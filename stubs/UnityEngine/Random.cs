// Stand-in for the Unity engine (UnityEngine.Random): a seedable pseudo-random generator.
using System;

namespace UnityEngine
{
	public sealed class Random
	{
		static System.Random s_Random = new System.Random();

		// Float range: min and max both inclusive.
		public static float Range(float min, float max)
		{
			return min + (float)s_Random.NextDouble() * (max - min);
		}

		// Int range: min inclusive, max exclusive (min when they are equal).
		public static int Range(int min, int max)
		{
			if (max <= min) return min;
			return s_Random.Next(min, max);
		}

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				while (v.sqrMagnitude > 1f);
				return v;
			}
		}
	}
}
