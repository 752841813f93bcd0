using IxdaRen.DynamicWaterSystem;
using UnityEngine;

/// <summary>
/// The water library on a small grid: a disturbance in the middle, one obstructed node, a few
/// steps of the wave equation and the mesh built from the last field.
/// </summary>
public static class Water
{
	public const int Size = 7;

	public static void Run(int steps)
	{
		float[] field = new float[Size * Size], fieldNew = new float[Size * Size], speed = new float[Size * Size];
		byte[] obstruction = new byte[Size * Size];
		field[3 * Size + 3] = 1f;
		obstruction[3 * Size + 5] = 1;
		Host.Say("CanUseNative: " + DynamicWaterNativeLibrary.CanUseNative);
		for (int step = 1; step <= steps; step++) {
			float max;
			DynamicWaterNativeLibrary.SolveWaveEquationNative(Size, Size, 0.1f, 0.99f, out max, field, fieldNew, speed, obstruction);
			float[] swap = field;
			field = fieldNew;
			fieldNew = swap;
			Host.Say("step " + step + ": largest height " + max.ToString("0.0000"));
		}
		Vector3[] vertices = new Vector3[Size * Size], normals = new Vector3[Size * Size];
		DynamicWaterNativeLibrary.UpdateMesh(true, false, 0.5f, Size, Size, field, obstruction, vertices, normals);
		for (int i = 3 * Size + 2; i <= 3 * Size + 4; i++)
			Host.Say("vertex " + i + " " + Format(vertices[i]) + " normal " + Format(normals[i]));
	}

	static string Format(Vector3 v) { return string.Format("({0:0.000}, {1:0.000}, {2:0.000})", v.x, v.y, v.z); }
}
