// Stand-in for the Time of Day sky plugin (not its code): the sky's parameters the game sets, kept
// as plain values; there is no renderer to draw them.
using UnityEngine;

public class TOD_Sky : MonoBehaviour {
	public class CycleParameters {
		public float Hour = 12f;
	}

	public class AtmosphereParameters {
		public float RayleighMultiplier = 1f, MieMultiplier = 1f, Brightness = 1f, Contrast = 1f;
		public float Directionality = 0.5f, Haziness = 0.5f, Fogginess;
	}

	public class DayParameters {
		public float SunMeshSize = 1f, SunLightIntensity = 1f, AmbientIntensity = 1f;
		public float ShadowStrength = 1f, SkyMultiplier = 1f, CloudMultiplier = 1f;
	}

	public class CloudParameters {
		public float Density = 1f, Sharpness = 1f, Brightness = 1f;
	}

	public CycleParameters Cycle = new CycleParameters();
	public AtmosphereParameters Atmosphere = new AtmosphereParameters();
	public DayParameters Day = new DayParameters();
	public CloudParameters Clouds = new CloudParameters();
}
