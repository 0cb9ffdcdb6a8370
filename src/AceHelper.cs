public static class AceHelper
{
	static System.Random random = new System.Random();

	/// <summary>
	/// Maps value linearly from from1..to1 onto from2..to2, unclamped.
	/// </summary>
	public static float Remap(this float value, float from1, float to1, float from2, float to2)
	{
		return (value - from1) / (to1 - from1) * (to2 - from2) + from2;
	}

	public static T GetOneFromArray<T>(T[] array)
	{
		return array[random.Next(array.Length)];
	}
}
