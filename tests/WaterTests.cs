using System.Reflection;
using IxdaRen;
using IxdaRen.DynamicWaterSystem;
using UnityEngine;
using Xunit;

/// <summary>The water library through the native replacement.</summary>
public class WaterTests
{
	const int N = 7;

	[Fact]
	public void TheExampleRunsTheWaveAndBuildsTheMesh()
	{
		Play p = new Play().Do("water 3");
		Assert.Contains("CanUseNative: False", p.Said);
		Assert.Contains(p.Said, s => s.StartsWith("step 3: largest height 0."));
		Assert.Contains(p.Said, s => s.StartsWith("vertex 23 (1.000, "));
	}

	[Fact]
	public void TheWaveSpreadsStaysStillWhereObstructedAndDamps()
	{
		float[] field = new float[N * N], next = new float[N * N], speed = new float[N * N];
		byte[] blocked = new byte[N * N];
		field[3 * N + 3] = 1f;
		blocked[3 * N + 4] = 1;
		float max;
		DynamicWaterNativeLibrary.SolveWaveEquationNative(N, N, 0.1f, 0.99f, out max, field, next, speed, blocked);
		Assert.True(next[2 * N + 3] > 0f && next[3 * N + 2] > 0f && next[4 * N + 3] > 0f);
		Assert.Equal(0f, next[3 * N + 4]);
		Assert.Equal(0f, next[0]);
		Assert.Equal(next[3 * N + 3], max);
		float first = max;
		for (int step = 0; step < 500; step++) {
			float[] swap = field;
			field = next;
			next = swap;
			DynamicWaterNativeLibrary.SolveWaveEquationNative(N, N, 0.1f, 0.99f, out max, field, next, speed, blocked);
			Assert.Equal(0f, next[3 * N + 4]);
		}
		Assert.True(max < first / 4f);
	}

	[Fact]
	public void TheMeshOfATiltedFieldHasItsVerticesAndTiltedNormals()
	{
		float[] field = new float[N * N];
		for (int i = 0; i < N * N; i++) field[i] = 0.25f * (i % N);
		Vector3[] vertices = new Vector3[N * N], normals = new Vector3[N * N];
		Vector3 tilted = new Vector3(-0.25f, 0.5f, 0f).normalized;
		foreach (bool fast in new[] { false, true }) {
			DynamicWaterNativeLibrary.UpdateMesh(true, fast, 0.5f, N, N, field, new byte[N * N], vertices, normals);
			Assert.Equal(new Vector3(1.5f, 0.75f, 1f), vertices[2 * N + 3]);
			Assert.Equal(tilted, normals[2 * N + 3]);
		}
	}

	[Fact]
	public void NativeUseGoesByPlatformProcessorAndTheRefusedLicence()
	{
		new Play();
		Assert.False(ApplicationInternal.HasProLicense());
		Assert.Equal(new[] { false, true, false, false }, new[] {
			CanUseNative(RuntimePlatform.LinuxPlayer, null), CanUseNative(RuntimePlatform.Android, "ARMv7 Processor rev 10"),
			CanUseNative(RuntimePlatform.Android, "AArch64"), CanUseNative(RuntimePlatform.WindowsPlayer, null) });
	}

	static bool CanUseNative(RuntimePlatform platform, string processor)
	{
		typeof(DynamicWaterNativeLibrary).GetField("_canUseNativeChecked", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Host.platform = platform;
		Host.processorType = processor;
		return DynamicWaterNativeLibrary.CanUseNative;
	}
}
