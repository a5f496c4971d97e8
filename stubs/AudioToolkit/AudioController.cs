// Stand-in for the audio toolkit (AudioController, AudioItem, AudioObject, AudioControllerHelper): the scene's audio
// controller holds the named audio items (Resources/Audio/AudioItems.json when the scene gives none); Play makes an
// AudioObject that keeps its clip, volume and pitch, counts its delay and the clip's length on engine time and goes
// away when done; no sound is made. The names played are kept in AudioController.Played.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

[Serializable]
public class AudioItem
{
	public string Name;
	public AudioClip clip;
	public bool loop;
}

public class AudioController : MonoBehaviour
{
	public List<AudioItem> items = new List<AudioItem>();

	public static AudioController Instance { get; private set; }
	public static bool IsSoundMuted { get; private set; }
	public static readonly List<string> Played = new List<string>();

	void Awake()
	{
		Instance = this;
		var data = items.Count == 0 ? Resources.Load<TextAsset>( "Audio/AudioItems" ) : null;
		if( data != null )
			foreach( var item in JArray.Parse( data.text ) )
				items.Add( new AudioItem { Name = (string)item["name"], clip = Resources.Load<AudioClip>( (string)item["clip"] ), loop = (bool?)item["loop"] ?? false } );
	}

	void OnDestroy()
	{
		if( Instance == this ) Instance = null;
	}

	public static AudioObject Play( string audioID ) { return Play( audioID, 1f, 0f, 0f ); }

	public static AudioObject Play( string audioID, float volume, float delay, float startTime )
	{
		var item = Instance != null ? Instance.items.Find( i => i.Name == audioID ) : null;
		if( item == null )
		{
			Debug.LogWarning( Instance == null ? "No AudioController instance found" : "Audio item with name '" + audioID + "' does not exist" );
			return null;
		}
		var go = new GameObject( "AudioObject " + audioID );
		go.transform.SetParent( Instance.transform );
		var audioObject = go.AddComponent<AudioObject>();
		audioObject.Begin( item, volume, delay, startTime );
		Played.Add( audioID );
		return audioObject;
	}

	/// <summary>
	/// Only records the flag; no sound is made here, so nothing else changes.
	/// </summary>
	public static void MuteSound( bool mute ) { IsSoundMuted = mute; }
}

public static class AudioControllerHelper
{
	public static AudioItem FindAudioItemByAudioClip( AudioClip clip )
	{
		if( AudioController.Instance == null || clip == null ) return null;
		return AudioController.Instance.items.Find( i => i.clip == clip ) ?? AudioController.Instance.items.Find( i => i.clip != null && i.clip.name == clip.name );
	}
}

public class AudioObject : MonoBehaviour
{
	public float volume = 1f;
	public float pitch = 1f;
	float delay, time, fadeOutTime, fadeOutLeft;
	bool playing;

	AudioItem audioItem;

	internal void Begin( AudioItem item, float volume, float delay, float startTime )
	{
		audioItem = item;
		this.volume = volume;
		this.delay = delay;
		time = startTime;
		playing = true;
	}

	public bool IsPlaying() { return playing; }

	public void Stop()
	{
		playing = false;
		Destroy( gameObject );
	}

	public void FadeOut( float fadeOutLength )
	{
		fadeOutTime = fadeOutLeft = fadeOutLength;
		if( fadeOutLength <= 0f ) Stop();
	}

	void Update()
	{
		if( !playing ) return;
		float dt = Time.deltaTime;
		if( delay > 0f ) { delay -= dt; return; }
		time += dt * pitch;
		float length = audioItem.clip != null ? audioItem.clip.length : 0f;
		if( time >= length && !audioItem.loop ) { Stop(); return; }
		if( audioItem.loop && length > 0f ) time %= length;
		if( fadeOutTime > 0f )
		{
			fadeOutLeft -= dt;
			volume *= Mathf.Clamp01( fadeOutLeft / ( fadeOutLeft + dt ) );
			if( fadeOutLeft <= 0f ) Stop();
		}
	}
}
