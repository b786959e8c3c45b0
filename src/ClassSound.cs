/*
 * Wraps AudioSource for sound effects loaded from Resources/Sounds. Factory methods build a new
 * GameObject whose AudioSource is routed to the mixer's "sound" group, optionally parented. Each
 * instance joins a static list in Start so pause and resume reach every sound, and leaves it in
 * OnDestroy. A sound can destroy itself when playback stops or fade out step by step. Muting sets
 * a mixer parameter and saves the state in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class ClassSound : MonoBehaviour {
	static string path = "Sounds/";
	public AudioSource audioSours;

	public static List<ClassSound> ArrSounds = new List<ClassSound>();
	/// <summary>
	/// Loaded once when the class is first used; every created source goes through its "sound"
	/// group.
	/// </summary>
	public static AudioMixer Mixer =  Resources.Load("MyAudioMixer") as AudioMixer;

	void Start()
	{
		// Joining happens in Start, not in Init, so a sound created and paused in the same frame
		// is not yet in the list.
		ArrSounds.Add (this);
	}

	public static ClassSound Init(string nameClip, GameObject parent = null)
	{
		var clip = GetAudioclipByName(nameClip);
		if (clip == null)
		{
			// Returns null when no clip exists at Sounds/ plus the given name.
			return null;
		}
		ClassSound s = new GameObject("sound_" + clip.name).AddComponent<ClassSound>();
		s.audioSours = s.gameObject.AddComponent<AudioSource>();
		s.audioSours.clip = clip;

		// Takes the first mixer group whose path matches "sound".
		s.audioSours.outputAudioMixerGroup = Mixer.FindMatchingGroups("sound")[0];
		if (parent != null)
		{
			s.transform.SetParent(parent.transform);
		}

		return s;
	}

	public static ClassSound InitByAudioClip(AudioClip clip, GameObject parent = null)
	{
		if (clip == null)
		{
			return null;
		}
		ClassSound s = new GameObject("sound_" +clip.name).AddComponent<ClassSound>();
		s.audioSours = s.gameObject.AddComponent<AudioSource>();
		s.audioSours.clip = clip;

		s.audioSours.outputAudioMixerGroup = Mixer.FindMatchingGroups("sound")[0];
		if (parent != null)
		{
			s.transform.SetParent(parent.transform);
		}
		return s;
	}

	public static ClassSound InitAndPlay(string nameClip, float volume = 0.5f, bool isDestroyAfterOver = true, bool isLoop = false)
	{
		ClassSound s = ClassSound.Init(nameClip);
		s.play(volume, isDestroyAfterOver, isLoop);
		return s;
	}

	public static ClassSound InitByAudioClipAndPlay(AudioClip clip, float volume = 0.5f, bool isDestroyAfterOver = true, bool isLoop = false)
	{
		ClassSound s = ClassSound.InitByAudioClip(clip);
		s.play(volume, isDestroyAfterOver, isLoop);
		return s;
	}

	public static AudioClip GetAudioclipByName(string nameClip)
	{
		return Resources.Load(path + nameClip) as AudioClip;
	}

	public static void SetIsMute(bool isMute)
	{
		if (isMute)
		{
			// -80 dB silences the group; the saved int is 1 for muted and 0 for sound on.
			Mixer.SetFloat("soundsValume", -80.0f);
			PlayerPrefs.SetInt(ClassButSound.SOUND_IDSAVE, 1);
		}
		else
		{
			Mixer.SetFloat("soundsValume", 1.0f);
			PlayerPrefs.SetInt(ClassButSound.SOUND_IDSAVE, 0);
		}
	}

	/// <summary>
	/// When true, FixedUpdate destroys the object as soon as the source is not playing.
	/// </summary>
	bool isDestroyAfterOver;

	/// <summary>
	/// Only setVolume writes this; actionFading restores it after stopping.
	/// </summary>
	float volumeSound;

	public void play(float volume = 0.5f, bool isDestroyAfterOver = false, bool isLoop = false)
	{
		this.isDestroyAfterOver = isDestroyAfterOver;
		audioSours.volume = volume;
		audioSours.loop = isLoop;
		audioSours.Play();
	}

	public void setVolume(float volume = 0.5f)
	{
		volumeSound = volume;
		audioSours.volume = volumeSound;
	}

	public void setStop()
	{
		audioSours.Stop();
	}

	public void setPause(){
		if(audioSours.isPlaying)
			audioSours.Pause();
	}
		
	public void setContinue(){
		audioSours.UnPause ();
	}

	public static void SetPauseAll(){
		foreach(ClassSound item in ArrSounds){
			item.setPause ();
		}
	}

	public static void SetContinueAll(){
		foreach(ClassSound item in ArrSounds){
			item.setContinue ();
		}
	}

	private bool isDestroyIf0Volume;

	float fadingStep = 0.05f;

	public void fading(bool isDestroyIf0Volume = false, float step = 0.05f)
	{
		this.fadingStep = step;
		this.isDestroyIf0Volume = isDestroyIf0Volume;
		Invoke("actionFading", 0.0f);
	}

	void actionFading()
	{
		// Each pass subtracts the step from the live volume, so from 0.5 with step 0.05 about ten
		// passes, 0.05 s apart, bring it to zero and then the sound stops.
		if((audioSours.volume -= fadingStep) > 0)
		{
			Invoke("actionFading", 0.05f);
		}
		else
		{
			audioSours.Stop();
			// Restores the stored volume so the same source can be replayed.
			audioSours.volume = volumeSound;
			if(isDestroyIf0Volume)
			{
				Destroy(gameObject);
			}
		}
	}

	void FixedUpdate()
	{
		if(isDestroyAfterOver && !audioSours.isPlaying)
		{
			Destroy(gameObject);
		}
	}

	void OnDestroy()
	{
		setStop();
		Destroy(audioSours);
		audioSours = null;
		// Leaving the list keeps SetPauseAll and SetContinueAll away from destroyed sounds.
		ArrSounds.Remove (this);
	}
}
