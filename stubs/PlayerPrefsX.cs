// Replacement for the int-array helper on the engine's saved preferences: an array is kept under
// its key as one string of comma-separated numbers.
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
	}

	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			int[] values = new int[defaultSize];
			System.Array.Fill(values, defaultValue);
			return values;
		}
		return System.Array.ConvertAll(PlayerPrefs.GetString(key).Split(','), int.Parse);
	}
}
