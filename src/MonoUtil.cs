using UnityEngine;

public static class MonoUtil
{
	/// <summary>
	/// Flattens vectors to x, y, z of each in turn.
	/// </summary>
	public static float[] Vector3ToArray(params Vector3[] vectors)
	{
		float[] array = new float[vectors.Length * 3];
		for (int i = 0; i < vectors.Length; ++i)
		{
			array[i * 3] = vectors[i].x;
			array[i * 3 + 1] = vectors[i].y;
			array[i * 3 + 2] = vectors[i].z;
		}
		return array;
	}

	/// <summary>
	/// The reverse of Vector3ToArray; a trailing partial triple is dropped.
	/// </summary>
	public static Vector3[] ArrayToVector3(float[] array)
	{
		if (array == null)
		{
			return null;
		}
		Vector3[] vectors = new Vector3[array.Length / 3];
		for (int i = 0; i < vectors.Length; ++i)
		{
			vectors[i] = new Vector3(array[i * 3], array[i * 3 + 1], array[i * 3 + 2]);
		}
		return vectors;
	}
}
