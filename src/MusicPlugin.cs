/*
 * Plays the game's music on one object that persists across scene loads, choosing a looped menu
 * theme or random in-game tracks from the loaded scene's name. Update runs every frame: it detects
 * the end of a load, derives the volume from the music setting and a darkening amount, and reacts
 * to gamemanage_Lite's lock and win state. After a load, music() is polled every half second to
 * start, resume or pause tracks. In multiplayer the server picks each track and sends its index
 * and playback position to clients through buffered RPCs.
 */
using UnityEngine;

public class MusicPlugin : MonoBehaviour {
	
	public AudioClip MainMenuTheme;
	public AudioClip[] InGameTracks;
	public static bool Enable = true;
	float volume;
	AudioSource Audio;
	float time;
	public AudioClip InGameClick;
	bool konchita;
	float lastVolume;
	/// <summary>
	/// Set while a level is loading, so that the first frame after loading ends runs
	/// OnLevelWasLoaded once and clears the flag.
	/// </summary>
	bool AddionalLoad;
	int MultMusic;
	void Start () {
	
		Audio = audio;
		
		DontDestroyOnLoad(gameObject);
	}
	/// <summary>
	/// Index of the previous random track, or -1 before any pick.
	/// </summary>
	int lastmus = -1;
	void Update () {
		
		if(Application.isLoadingLevel){AddionalLoad = true;}
		if(!Application.isLoadingLevel && AddionalLoad){OnLevelWasLoaded();}
		
		if(!DisplayEF.Loading)
		{
		// With music at 1 and Zatemnenie() at 0.25 the volume is 1 - 0.5 = 0.5, and from 0.5
		// upward it is 0 or less.
		volume = nastoykigui.music - DisplayEF.Zatemnenie() * 2 * nastoykigui.music;
		}
		Audio.volume = volume;

		// konchita makes the click play once per win, and clearing Enable makes the next music()
		// call pause the track.
		if(gamemanage_Lite.Lock && gamemanage_Lite.win != 0 && !konchita)
		{
		Audio.pitch = 1;
		Enable = false;
		Audio.PlayOneShot(InGameClick);
		konchita = true;
		}
		else if(!gamemanage_Lite.Lock && gamemanage_Lite.win != 0)
		{
		konchita = false;
		volume = Mathf.Clamp((Time.time - time) / 2, 0, nastoykigui.music);
		Audio.pitch = 0.8f;
		Enable = true;
		}
		else 
		{
		volume = Mathf.Lerp(volume, nastoykigui.music, Time.deltaTime * 5);
		}
		
		// Overrides the pitch set above on every frame: 1 for these four clips, 0.8 for all
		// others.
		if(Audio.clip.name == "AzmusiC Dupstep GEME-1" || Audio.clip.name == "The Reptiles - Nightlife (Bibos Crew Remix)" || Audio.clip.name == "The Reptiles - Storm Wind" ||Audio.clip.name == "The Reptiles - Storm Wind (S1G Remix)"){Audio.pitch = 1;}
		else{Audio.pitch = 0.8f;}
	}
	void OnLevelWasLoaded() {
		
		Audio.time = 0;
		lastVolume = nastoykigui.music;
		
		Enable = true;
		konchita = false;
		AddionalLoad = false;
		Audio.Stop();
		CancelInvoke("music");
		if(Application.loadedLevelName == "Mainmenu2" || Application.loadedLevelName == "Mainmenu2_Lite")
		{
		Audio.clip = MainMenuTheme;
		Audio.loop = true;
		Audio.Play();	
		volume = nastoykigui.music;
		}
		else if(Application.loadedLevelName != "Movie" && Application.loadedLevelName != "Start")
		{
		InvokeRepeating("music", 0, 0.5f);
		Audio.loop = false;
		volume = nastoykigui.music;
		}
		// Clients stay paused until the server's MultMUSIC RPC enables them.
		if(Viborpers.rejim == "mult" && Network.isClient){Enable = false;}
	}
	void music()
	{
		if(Enable)
		{
			// A position of zero is taken to mean that a new track is needed.
			if(Audio.time == 0)
			{
				if(Viborpers.rejim != "mult")
				{
				Audio.clip = InGameTracks[GetRandomMusic()];
				Audio.Play();
				print(Audio.clip.name);
				}
				else if(Network.isServer)
				{
				// Buffered, so clients that join later still receive the chosen track index.
				networkView.RPC("MultMUSIC", RPCMode.AllBuffered, GetRandomMusic());	
				}
			}
			else if(!Audio.isPlaying)
			{
			Audio.Play();
			}
		}
		else
		{
			Audio.Pause();
			time = Time.time;
		}
		if(Viborpers.rejim == "mult" && Network.isServer){ networkView.RPC("MultSyncMUSIC", RPCMode.OthersBuffered, audio.time);}
	}
	[RPC]
	void MultMUSIC(int MUSICCC)
	{
		// Music restarts only while no winner is set.
		if(gamemanage_Lite.win == 0)
		{Enable = true;}
		Audio.clip = InGameTracks[MUSICCC];
		Audio.Play();
	}
	[RPC]
	void MultSyncMUSIC(float MUSICCC)
	{
		Audio.time = MUSICCC;
	}
						
	int GetRandomMusic()
	{
		// With three tracks and lastmus 1, a roll of 1 is redrawn, so the same track never plays
		// twice in a row; with one track it always returns 0.
		int MUSICCC = Random.Range(0, InGameTracks.Length);
		if(InGameTracks.Length > 1 && MUSICCC == lastmus)
		{
			return GetRandomMusic();	
		}
		else
		{
			lastmus = MUSICCC;
			return MUSICCC;
		}
	}
}
