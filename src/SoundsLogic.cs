/*
 * Plays game sound effects through one shared AudioSource using static methods. Start copies the
 * clips set in the inspector into static properties and caches this object's AudioSource, so it
 * must run before any Play method is called. If several instances exist, the last one to start
 * sets the shared state. PlayOneShot lets clips overlap instead of cutting each other off.
 */
using UnityEngine;

/// <summary>
/// Makes sure the GetComponent call in Start finds an AudioSource.
/// </summary>
[RequireComponent(typeof(AudioSource))]

public class SoundsLogic : MonoBehaviour {

	public AudioClip catchStar;
	public AudioClip catchKey;
	public AudioClip foxLanding;
	public AudioClip smilesAppearance;
	public AudioClip doorOpening;
	public AudioClip heading;
	public AudioClip win;
	public AudioClip lose;
	public AudioClip catchBonus;

	private static AudioSource audioSource;

	static public AudioClip CatchStar
	{get; set;}
	static public AudioClip CatchKey
	{get; set;}
	static public AudioClip FoxLanding
	{get; set;}
	static public AudioClip SmilesAppearance
	{get; set;}
	static public AudioClip DoorOpening
	{get; set;}
	static public AudioClip Heading
	{get; set;}
	static public AudioClip Win
	{get; set;}
	static public AudioClip Lose
	{get; set;}
	static public AudioClip CatchBonus
	{get; set;}

	// Use this for initialization
	void Start () 
	{
		CatchStar = catchStar;
		CatchKey = catchKey;
		FoxLanding = foxLanding;
		SmilesAppearance = smilesAppearance;
		DoorOpening = doorOpening;
		Heading = heading;
		Win = win;
		Lose = lose;
		CatchBonus = catchBonus;

		audioSource = this.GetComponent<AudioSource>();
	}

	static public void PlayCatchStarAudio()
	{
		audioSource.PlayOneShot(CatchStar);
	}

	static public void PlayCatchKeyAudio()
	{
		audioSource.PlayOneShot(CatchKey);
	}

	/// <summary>
	/// The landing and heading sounds play at a 0.1 volume scale; the others play at full volume.
	/// </summary>
	static public void PlayFoxLandingAudio()
	{
		audioSource.PlayOneShot(FoxLanding, 0.1f);
	}

	static public void PlaySmilesAppearanceAudio()
	{
		audioSource.PlayOneShot(SmilesAppearance);
	}

	static public void PlayDoorOpeningAudio()
	{
		audioSource.PlayOneShot(DoorOpening);
	}

	static public void PlayHeadingAudio()
	{
		audioSource.PlayOneShot(Heading, 0.1f);
	}

	static public void PlayWinAudio()
	{
		audioSource.PlayOneShot(Win);
	}

	static public void PlayLoseAudio()
	{
		audioSource.PlayOneShot(Lose);
	}

	static public void PlayCatchBonusAudio()
	{
		audioSource.PlayOneShot(CatchBonus);
	}
}
