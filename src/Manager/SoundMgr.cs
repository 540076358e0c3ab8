using System;
using UnityEngine;
using BO.Global;

namespace BO.Manager
{
	/// <summary>
	/// Plays the music and the sound effects; lives on the persistent Managers object.
	/// </summary>
	public class SoundMgr : MonoBehaviour
	{
		public AudioSource	bgm, sfx;
		AudioClip[]			clips;			// one clip per SOUND value

		public static SoundMgr Inst;

		void Awake ()
		{
			Inst = this;
			DontDestroyOnLoad (gameObject);
			string[] _names = Enum.GetNames (typeof (SOUND));
			clips = new AudioClip[_names.Length];
			for (int i = 0; i < _names.Length; i++)
				clips [i] = Resources.Load<AudioClip> ("Sound/" + _names [i]);
		}

		void Start ()
		{
			PlayBGM (SOUND.BGM);
		}

		public void PlaySFX (SOUND s)
		{
			if (GLOBAL.bSFX)
				sfx.PlayOneShot (clips [(int)s]);
		}

		/// <summary>
		/// Loops the track; one already playing goes on unless bChange is set.
		/// </summary>
		public void PlayBGM (SOUND s, bool bChange = false)
		{
			if (!GLOBAL.bBGM)
				return;
			AudioClip _clip = clips [(int)s];
			if (bgm.isPlaying && bgm.clip == _clip && !bChange)
				return;
			bgm.clip = _clip;
			bgm.loop = true;
			bgm.Play ();
		}

		public void StopBGM ()
		{
			bgm.Stop ();
		}
	}
}
