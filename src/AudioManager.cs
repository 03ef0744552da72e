/*
 * Plays background music from a playlist that is shuffled without repeats, fades each track near
 * its end, and plays one-shot sound effects. Update counts down the track time left in
 * mfBgAudiotime. In the last soundVariationTime seconds it fades the volume toward zero, under one
 * second it silences it, and at zero it calls PlayMusic to start the next clip. Music and effect
 * volumes come from the PlayerPrefs keys "MUSICVALUE" and "SFXVALUE", and an int "Music" of 0
 * means sound is on. Coin sounds are throttled by a counter that a looping coroutine drains.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class AudioManager : MonoBehaviour {

	public enum esoundstateInGame
	{
		gui,
		gameplay,		
	}
	public AudioClip _NormalButtonSound;
		public AudioClip _CoinCollectionSound;
	public AudioClip _HighestScoreSound;
	public AudioClip _GameOverSound;
	public AudioClip _StoreSound;
	public AudioSource _BgAudio;
	public AudioSource _EventAudio;

	public List<AudioClip> _BgSoundList = new List<AudioClip>();	
	public List<int> _CurrentList = new List<int>();
	public AudioClip _CurrentBgAudioClip;
	public float mfBgAudiotime;
	public float mfBgaudioLenth;

	private bool mbIsPaused;
	public float soundVariationTime;		
	private float mfsfxSound = 1.0f;
	static public AudioManager instance = null;
	private float mfsound = 1.0f;
	public esoundstateInGame sound;
	public GameManager mgameManager;

	public int _CoinCollectionSoundCount;
	// Use this for initialization
	void Awake()
	{
		// Set in Awake so other scripts can reach it before their Start runs; the last instance to
		// wake overwrites it.
		instance = this;
	}
	void Start () 
	{		
		SetSond ();	
		PlayMusic(true);
			StartCoroutine (ResetCounter ());
	}
	
	// Update is called once per frame
	void Update () 
	{
		// handles audio
		if(mfBgAudiotime <= soundVariationTime && mfBgAudiotime > 1.0f)
		{								
			// This is the fade window. With soundVariationTime 5, it runs while between 1 and 5
			// seconds remain, and each frame it cuts the volume by a fraction deltaTime/5 of its
			// current value.
			ChangeVolume(mfsound, 0, soundVariationTime);					
		}
		else if(mfBgAudiotime > 0 && mfBgAudiotime < 1)
		{
			mfsound = 0.0f;
			audio.volume = mfsound;			
			
		}
		else if(mfBgAudiotime <= 0)
		{
			// When the countdown runs out, the next track is picked and started, which resets
			// mfBgAudiotime to that track's length.
			PlayMusic(true);
		}		
		else if(mfBgAudiotime > mfBgaudioLenth - soundVariationTime)
		{			
			// Within soundVariationTime of a track's full length, that is just after it starts,
			// the saved music volume is restored, undoing the previous track's fade.
			mfsound = PlayerPrefs.GetFloat ("MUSICVALUE");
			audio.volume = mfsound;	 
		}
		// While music is paused the countdown stops, so the fade schedule stays aligned with where
		// the clip is in its playback.
		if(!mbIsPaused)
		{
			mfBgAudiotime -= Time.deltaTime;		
		}
	}
		
	public void SetSond()
	{
		mfsfxSound = PlayerPrefs.GetFloat("SFXVALUE");
		mfsound = PlayerPrefs.GetFloat("MUSICVALUE");
		audio.volume = mfsound;
	}
	
	public void SoundStatefunction(esoundstateInGame pesoundStatevar)
	{
	}
	
	
	public void NormalButtonSoundEvent()
	{
		if(_NormalButtonSound != null)
			if(PlayerPrefs.GetInt("Music")==0)
			AudioSource.PlayClipAtPoint(_NormalButtonSound, new Vector3(0,0,-18),mfsfxSound);
		
		
		
	}
	
	public void CoinCollectionSound()
	{
		// The counter increases even when no clip plays. Only counts 1 to 4 sound, so a burst
		// plays at most four coin sounds until ResetCounter drains the count.
		_CoinCollectionSoundCount++;
		if(_CoinCollectionSound != null)
			if(PlayerPrefs.GetInt("Music") == 0)
			if(_CoinCollectionSoundCount < 5)
			AudioSource.PlayClipAtPoint(_CoinCollectionSound, new Vector3(0,0,-18),mfsfxSound);
		
	}
	
	public void GameOverSound()
	{
		if(_GameOverSound != null)
			if(PlayerPrefs.GetInt("Music") == 0)
			AudioSource.PlayClipAtPoint(_GameOverSound, new Vector3(0,0,-18),mfsfxSound);
		
		
		
	}
		
	public void HighScoreSound()
	{
		if(_HighestScoreSound != null)	
			if(PlayerPrefs.GetInt("Music") == 0)
			AudioSource.PlayClipAtPoint(_HighestScoreSound, new Vector3(0,0,-18),mfsfxSound);
		
		
	}

	public void OnSuccessPurchase()
	{
		if(_StoreSound != null)
			if(PlayerPrefs.GetInt("Music") == 0)
			AudioSource.PlayClipAtPoint(_StoreSound, new Vector3(0,0,-18),mfsfxSound);		
	}
	
	public AudioClip SelectAudioClip()
	{
		// On an empty playlist this returns null, and PlayMusic then returns early, so no clip is
		// set or played.
		if (_BgSoundList.Count == 0)
		{
			return null;
		}
		AudioClip sound;
		int noOfsong = _CurrentList.Count;		
		
		// Once every index is used, the list is refilled with 0 to Count-1, so each clip plays
		// once per cycle. For example, with 3 clips the picks might be 2, then 0, then 1, and then
		// a refill.
		if(noOfsong <= 0)
		{
			for(int i = 0; i < _BgSoundList.Count; i ++)
			{
				_CurrentList.Add(i);
			}		
			
			noOfsong = _CurrentList.Count;
		}
		
		int index = UnityEngine.Random.Range(0, noOfsong) ;
		
		sound = _BgSoundList[_CurrentList[index]];
		
		// Removing the chosen index is what stops a clip from repeating within a cycle.
		_CurrentList.RemoveAt(index);
		
		return sound;
	}
	
	public void PlayMusic(bool pbIsSelectionReq)
	{

			audio.volume  = mfsound;
		if(pbIsSelectionReq)
		{
			_CurrentBgAudioClip = SelectAudioClip();
			if(_CurrentBgAudioClip == null)
				return;
			// Both the countdown and the stored full length start at the clip's length, and Update
			// uses the full length to spot the start-of-track window.
			mfBgAudiotime = _CurrentBgAudioClip.length;
			mfBgaudioLenth = _CurrentBgAudioClip.length;
			_BgAudio.audio.clip = _CurrentBgAudioClip;		
		}
		int sound = PlayerPrefs.GetInt("Music");
		// Any value other than 0 pauses the music and sets mbIsPaused, which freezes the countdown
		// in Update.
		if(sound == 0)
		{
			mbIsPaused = false;
			_BgAudio.audio.Play();
		}
		else
		{
			mbIsPaused = true;
			_BgAudio.audio.Pause();
		}		
	}

	public void ChangeVolume(float pfcurrentSound, float pftargetSound, float pftime)
	{
		// pftime must be nonzero. rate*deltaTime is the share of the gap to the target covered
		// this frame, so the fade eases off exponentially rather than linearly.
		float rate = 1.0f/pftime;
		mfsound = Mathf.Lerp(pfcurrentSound, pftargetSound, rate * Time.deltaTime);
		audio.volume = mfsound;
	}
		IEnumerator ResetCounter()
		{
			// The coroutine restarts itself after every tick, making an endless loop that lowers
			// the coin counter by one every 0.03 s while this component runs.
			yield return new WaitForSeconds (0.03f);
			if(_CoinCollectionSoundCount > 0)
				_CoinCollectionSoundCount--;
			else
				_CoinCollectionSoundCount = 0;
			StartCoroutine (ResetCounter ());
		}
}
