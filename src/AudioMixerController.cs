/*
 * Holds three sound-effect sources and plays each one through a method that takes no argument. The
 * methods are private, so other code can reach them only by message name, as SendMessage does.
 */
using UnityEngine;

//=====================================================================
//
// サウンドコントローラ
//
//=====================================================================
public class AudioMixerController : MonoBehaviour
{
	// 効果音
	public AudioSource	m_SystemButtonTapSound;
	public AudioSource	m_BookTurnPageSound;
	public AudioSource	m_OpenMemoSound;

	////////////////////////////////////////////////////////////////////
	// 効果音再生
	////////////////////////////////////////////////////////////////////
	private void PlaySystemButtonTapSound()
	{
		m_SystemButtonTapSound.Play();
	}
	private void PlayBookTurnPageSound()
	{
		m_BookTurnPageSound.Play();
	}
	private void PlayOpenMemoSound()
	{
		m_OpenMemoSound.Play();
	}
}
