// Stands in for the Unity engine's sound, video and UI text: sources that play and pause with no sound, a clip that
// is a short fixed run of frames with no picture, and TextMesh Pro's label. Only what the game's scripts call.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        bool paused;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = enabled;
            paused = false;
        }

        public void Pause()
        {
            paused |= isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            if (!paused || !enabled) return;
            isPlaying = true;
            paused = false;
        }
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public ulong frameCount => 10;
    }

    /// <summary>Frame 0 at Play; the clip is prepared in the next frame (its frameCount is 0 until then), then one
    /// more frame each frame, whatever the timeScale, until the clip's last frame.</summary>
    public class VideoPlayer : Behaviour
    {
        public VideoClip clip;
        bool playing, prepared;
        public long frame { get; private set; }
        public ulong frameCount => prepared ? clip?.frameCount ?? 0 : 0;
        public bool isPlaying => playing && clip != null;

        public void Play()
        {
            frame = 0;
            playing = true;
            prepared = false;
        }

        internal override void Tick()
        {
            if (!prepared) prepared = isPlaying;
            else if (isPlaying && ++frame == (long)frameCount - 1) playing = false;
        }

        internal override bool Busy => isPlaying;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        /// <summary>A null text stays null.</summary>
        public string text;
    }
}
