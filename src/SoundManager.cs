using UnityEngine;

/// <summary>
/// Background music, sound effects and the looping tool sound (shower, steam). The first instance
/// to wake is kept across scenes; later copies neither replace Instance nor play.
/// Settings are kept in PlayerPrefs as "Music" and "Sound", 1 on and 0 off, both on by default.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	public AudioSource MusicSource;
	public AudioSource EffectSource;
	public AudioSource ClockSource;

	public AudioClip buttonSound;
	public AudioClip EyeBrowSound;
	public AudioClip ParticleSound;
	public AudioClip ScreenShotSound;
	public AudioClip WaterShowerSound;
	public AudioClip SteamWaterSound;

	const string MusicKey = "Music";
	const string SoundKey = "Sound";

	void Awake ()
	{
		if (!PlayerManagment.IsOneTimeSound) {
			Instance = this;
			DontDestroyOnLoad (gameObject);
			PlayerManagment.IsOneTimeSound = true;
		}
	}

	void Start ()
	{
		// A copy from a reloaded scene stays silent so the music does not play twice.
		if (Instance != this) {
			return;
		}
		ApplyMute ();
		ApplyMusic ();
	}

	/// <summary>
	/// IsOneShot true plays the clip over whatever effect is sounding; false replaces the effect
	/// being played. Nothing plays while sound is muted.
	/// </summary>
	public void PlaySound (AudioClip clip, bool IsOneShot, float volume)
	{
		if (IsMuted ()) {
			return;
		}
		if (IsOneShot) {
			EffectSource.PlayOneShot (clip, volume);
		} else {
			EffectSource.clip = clip;
			EffectSource.volume = volume;
			EffectSource.Play ();
		}
	}

	/// <summary>
	/// Loops clip until StopClockSound; while muted it runs silently, so unmuting makes it heard.
	/// </summary>
	public void PlayClockSound (AudioClip clip)
	{
		ClockSource.clip = clip;
		ClockSource.loop = true;
		ClockSource.mute = IsMuted ();
		ClockSource.Play ();
	}

	public void StopClockSound ()
	{
		ClockSource.Stop ();
	}

	public bool IsMusicOff ()
	{
		return PlayerPrefs.GetInt (MusicKey, 1) == 0;
	}

	public void ToggleMusic ()
	{
		PlayerPrefs.SetInt (MusicKey, IsMusicOff () ? 1 : 0);
		PlayerPrefs.Save ();
		ApplyMusic ();
	}

	public bool IsMuted ()
	{
		return PlayerPrefs.GetInt (SoundKey, 1) == 0;
	}

	public void ToggleMute ()
	{
		PlayerPrefs.SetInt (SoundKey, IsMuted () ? 1 : 0);
		PlayerPrefs.Save ();
		ApplyMute ();
	}

	void ApplyMusic ()
	{
		if (IsMusicOff ()) {
			MusicSource.Stop ();
		} else if (!MusicSource.isPlaying) {
			MusicSource.loop = true;
			MusicSource.Play ();
		}
	}

	void ApplyMute ()
	{
		EffectSource.mute = IsMuted ();
		ClockSource.mute = IsMuted ();
	}
}
