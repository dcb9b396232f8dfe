/*
 * Central sound player: each method plays one clip through a single AudioSource with PlayOneShot,
 * so overlapping calls layer instead of cutting each other off. Most methods use a fixed slot of
 * the action array, several sharing slots 8, 9 or 10. The praise and cholau methods pick a random
 * clip from their own arrays. checkSoundOff is a static flag that the music buttons write and
 * StartManager reads.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour {

	/// <summary>
	/// Being static, the value survives scene loads.
	/// </summary>
	public static bool checkSoundOff ;
	public AudioSource audioSource;
	/// <summary>
	/// The methods below index slots 0 to 13, so every method works only if the array holds at
	/// least 14 clips.
	/// </summary>
	public AudioClip[] action;
	public AudioClip[] cholau;
	public AudioClip[] girlCuoi;
	public AudioClip[] girlKhenLamDung;
	public AudioClip[] girlKhenDep;
	public AudioClip[] boyKhenLamDung;
	public AudioClip[] lamSai;
	public AudioClip[] boyKhenDep;
	void Start()
	{
		audioSource = GetComponent<AudioSource>();
	}
	/// <summary>
	/// Never ends on its own: it waits 10 seconds, plays a random cholau clip, then starts a fresh
	/// copy of itself.
	/// </summary>
	public IEnumerator ChoLau()
	{
			yield return new WaitForSeconds(10);
			audioSource.PlayOneShot(cholau[Random.Range(0, cholau.Length)]);
			StartCoroutine(ChoLau());
	}
	/// <summary>
	/// Slot 0 is the button click that Next and FinishLevel use.
	/// </summary>
	public void Click()
	{
		audioSource.PlayOneShot(action[0]);
	}
	/// <summary>
	/// FinishLevel and CheckList call this once per star or stick, the levels once per finished
	/// step.
	/// </summary>
	public void SuccessOne()
	{
		audioSource.PlayOneShot(action[1]);
	}
	public void SuccessTwo()
	{
		audioSource.PlayOneShot(action[2]);
	}
	public void MoveItem()
	{
		audioSource.PlayOneShot(action[3]);		
	}
	public void ZoomIn()
	{
		audioSource.PlayOneShot(action[4]);		
	}
	public void ZoomOut()
	{
		audioSource.PlayOneShot(action[5]);		
	}
	public void GirlCuoi()
	{
		// Always plays the first girlCuoi clip, unlike the random praise methods.
		audioSource.PlayOneShot(girlCuoi[0]);		
	}
	public void GirlKhenLamDung()
	{
		// Integer Random.Range excludes its maximum, so any clip in the array can play; an empty
		// array throws.
		audioSource.PlayOneShot(girlKhenLamDung[Random.Range(0, girlKhenLamDung.Length)]);		
	}
	public void GirlKhenDep()
	{
		audioSource.PlayOneShot(girlKhenDep[Random.Range(0, girlKhenDep.Length)]);		
	}
	public void BoyKhenLamDung()
	{
		audioSource.PlayOneShot(boyKhenLamDung[Random.Range(0, boyKhenLamDung.Length)]);		
	}
	public void BoyKhenDep()
	{
		audioSource.PlayOneShot(boyKhenDep[Random.Range(0, boyKhenDep.Length)]);		
	}
	public void UongNuoc()
	{
		audioSource.PlayOneShot(action[6]);		
	}
	public void XucMieng()
	{
		audioSource.PlayOneShot(action[7]);		
	}
	public void LucyTalkLv1()
	{
		audioSource.PlayOneShot(action[8]);		
	}
	public void YtaTalkLv2()
	{
		audioSource.PlayOneShot(action[9]);		
	}
	public void ThuocDo()
	{
		audioSource.PlayOneShot(action[8]);				
	}
	public void Can()
	{
		audioSource.PlayOneShot(action[10]);		
	}
	public void VanVit()
	{
		audioSource.PlayOneShot(action[8]);				
	}
	public void BoiKeo()
	{
		audioSource.PlayOneShot(action[9]);		
	}
	public void JonasTalkLv3()
	{
		audioSource.PlayOneShot(action[10]);		
	}
	public void EvansTalkLv4()
	{
		audioSource.PlayOneShot(action[8]);		
	}
	public void JonasTalkLv5()
	{
		audioSource.PlayOneShot(action[9]);		
	}
	public void TakePic()
	{
		audioSource.PlayOneShot(action[9]);		
	}
	public void LucyTalkLv6()
	{
		audioSource.PlayOneShot(action[10]);		
	}
	public void SophieTalkLv7()
	{
		audioSource.PlayOneShot(action[8]);		
	}
	public void LucyTalkLv8()
	{
		audioSource.PlayOneShot(action[9]);		
	}
	public void EvanTalkLv8()
	{
		audioSource.PlayOneShot(action[10]);		
	}
	public void LucyTalkLv9()
	{
		audioSource.PlayOneShot(action[8]);		
	}
	public void JonasTalkLv10()
	{
		audioSource.PlayOneShot(action[10]);		
	}
	public void MayXay()
	{
		audioSource.PlayOneShot(action[11]);		
	}
	public void Nhai()
	{
		audioSource.PlayOneShot(action[12]);		
	}
	public void UongNuocLv10()
	{
		audioSource.PlayOneShot(action[13]);		
	}
}
