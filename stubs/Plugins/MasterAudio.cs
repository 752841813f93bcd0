// Stand-in for the Master Audio plugin (not its code): there is no sound device, so it keeps the
// mute state of the playlists and buses and says what would play.
using System.Collections.Generic;
using UnityEngine;

public static class MasterAudio {
	static readonly HashSet<string> mutedBuses = new HashSet<string>();
	static readonly HashSet<string> playing = new HashSet<string>();

	/// <summary>The bus every sound effect goes through.</summary>
	const string SoundFxBus = "SoundFX";

	public static bool PlaylistsMuted { get; private set; }
	/// <summary>The last sound that played; a muted effects bus plays nothing.</summary>
	public static string LastPlayed;

	public static bool IsBusMuted (string busName) { return mutedBuses.Contains(busName); }

	public static void PlaySound (string soundGroup) {
		if (IsBusMuted(SoundFxBus)) return;
		LastPlayed = soundGroup;
		playing.Add(soundGroup);
		Host.Say("MasterAudio: plays " + soundGroup);
	}

	/// <summary>Stops the group's sound wherever it plays (the transform is not needed here).</summary>
	public static void StopSoundGroupOfTransform (Transform source, string soundGroup) {
		if (playing.Remove(soundGroup)) Host.Say("MasterAudio: stops " + soundGroup);
	}

	public static void MuteAllPlaylists () { SetPlaylistsMuted(true); }
	public static void UnmuteAllPlaylists () { SetPlaylistsMuted(false); }

	static void SetPlaylistsMuted (bool muted) {
		if (PlaylistsMuted == muted) return;
		PlaylistsMuted = muted;
		Host.Say("MasterAudio: music " + (muted ? "muted" : "on"));
	}

	public static void MuteBus (string busName) {
		if (mutedBuses.Add(busName)) Host.Say("MasterAudio: bus " + busName + " muted");
	}

	public static void UnmuteBus (string busName) {
		if (mutedBuses.Remove(busName)) Host.Say("MasterAudio: bus " + busName + " on");
	}
}
