using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

public class GameEggManager : MonoBehaviour
{
    public AudioSource Music;
    public AudioSource TypeFx;
    public GameObject ImageVideo;
    public VideoPlayer video;
    VideoClip NowVideo;
    void OnEnable()
    {
        Time.timeScale = 0;
        ImageVideo.SetActive(false);
        TypeFx.Pause();
        if (TypeFx.isPlaying)
        {
            while (TypeFx.isPlaying)
            {
                TypeFx.Pause();
                if (!TypeFx.isPlaying) break;
            }
        }
        Music.Pause();
        // The clip path is built from EggCode, e.g. code "abc" loads Resources/GameEgg/abc.
        NowVideo=Resources.Load<VideoClip>("GameEgg/"+LogicManager.LogicManagerIns.EggCode);
        video.clip = NowVideo;
        video.Play();
        StartCoroutine(WaitVideoLoad());
    }
    IEnumerator WaitVideoLoad()
    {
        // The video image stays hidden until a frame past 0 is reached, so a blank texture is
        // never shown.
        while (video.frame == 0)
        {
            yield return 0;
        }
        ImageVideo.SetActive(true);
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    void OnDisable()
    {
        TypeFx.enabled = true;
        video.clip = null;
        Music.UnPause();
        if (!LogicManager.LogicManagerIns.IsTypeDown)
        {
            TypeFx.Play();
            TypeFx.UnPause();
        }
        Time.timeScale = 1;
    }
    // Update is called once per frame
    void Update()
    {
        // Once the clip is prepared (frameCount 0 before that), closes two frames before the last
        // one, e.g. a 300-frame clip closes at frame 298; OnDisable then resumes audio and time.
        if (video.frameCount > 0 && video.frame >= (long)(video.frameCount -2))
        {
            this.gameObject.SetActive(false);
        }
    }
}
