using UnityEngine;

public class SoundFXManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the buttons reach the click through it.
    /// </summary>
    public static SoundFXManager GetSoundFXManager;
    //按钮音效
    private AudioSource BtnFX;
    private void Awake()
    {
        GetSoundFXManager = this;
        BtnFX = GetComponent<AudioSource>();
    }
    //播放按钮音效
    public void PlayeBtnFX()
    {
        BtnFX.Play();
    }
}
