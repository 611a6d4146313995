using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Audio manager. Each named clip plays on a source of its own, so that it
/// can be stopped by name; MultPlay plays a clip once over whatever plays.
/// </summary>
public class MgrAudio : MonoBehaviour {

	Dictionary<string,AudioSource> sources = new Dictionary<string,AudioSource>();
	AudioSource multSource;

	public void Play (string name, bool loop, float volume = 1f, float pitch = 1f)
	{
		AudioSource source;
		if(!sources.TryGetValue(name,out source))
		{
			source = gameObject.AddComponent<AudioSource>();
			source.clip = Resources.Load<AudioClip>(name);
			sources[name] = source;
		}
		source.loop = loop;
		source.volume = volume;
		source.pitch = pitch;
		source.Play();
	}

	public void MultPlay (string name, float volume, float pitch)
	{
		if(multSource == null)
		{
			multSource = gameObject.AddComponent<AudioSource>();
		}
		multSource.pitch = pitch;
		multSource.PlayOneShot(Resources.Load<AudioClip>(name),volume);
	}

	public void RandomPlay (string[] names, bool loop)
	{
		Play(names[Random.Range(0,names.Length)],loop);
	}

	public void Stop (string name)
	{
		AudioSource source;
		if(sources.TryGetValue(name,out source))
		{
			source.Stop();
		}
	}
}
