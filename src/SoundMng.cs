/*
 * Owns the effect and music sources. Start adds a fresh AudioSource as SfxSource and starts the
 * music. FixedUpdate applies volume 1 or 0 whenever StaticValue.SoundOn differs from the last
 * applied value.
 */
using UnityEngine;

public class SoundMng : MonoBehaviour {
	public AudioSource SfxSource;
	public AudioSource BgmSource; //BGM用のAudioSource

	public AudioClip bomb;
	public AudioClip InClip;
	public AudioClip hyoro;
	public AudioClip CountSet;
	public AudioClip CountGo;

	// Use this for initialization
	void Start () {
		// AudioSourceコンポーネントを追加
		SfxSource = gameObject.AddComponent<AudioSource>();
		BgmSource.Play(); //AudioSourceにアタッチされているAudioClipを再生
		SoundOn = StaticValue.SoundOn;
		MuteChange ();
	}

	bool SoundOn;
	
	/// <summary>
	/// Polling the static flag lets any script mute or unmute by just setting StaticValue.SoundOn.
	/// </summary>
	void FixedUpdate () {
		if(SoundOn != StaticValue.SoundOn)
		{
			MuteChange ();
			SoundOn = StaticValue.SoundOn;
		}
	}
	
	private void MuteChange()
	{
	if (StaticValue.SoundOn)
		{
			SfxSource.volume = 1;
			BgmSource.volume = 1;
		}
		else {
			SfxSource.volume = 0;//消音
			BgmSource.volume = 0;
		}
	}

	public void PlayBomb()
	{
		SfxSource.PlayOneShot (bomb);		
	}
	
	public void PlayIn()
	{
		SfxSource.PlayOneShot (InClip);
	}
	
	public void PlayHyoro()
	{
		SfxSource.PlayOneShot (hyoro);
	}
	
	public void PlayCountSet()
	{
		SfxSource.PlayOneShot (CountSet);
	}
	
	public void PlayCountGo()
	{
		SfxSource.PlayOneShot (CountGo);
	}

	public void StopBGM()
	{
		BgmSource.Stop ();
	}
}
