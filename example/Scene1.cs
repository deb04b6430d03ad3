// Builds scene 1 as the engine would load it: its objects, their components, the links the scripts read, and the
// story data from beside the built program. The start and the tests both play through it.
using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class Scene1
{
    public readonly LogicManager Logic;
    public readonly TextMeshProUGUI Narration;
    public readonly AudioSource TypeFx, Click;
    public readonly BackMenu Back;
    public readonly GameEggManager Egg;

    /// <summary>Unloads the scene before it, with the scene asked for and the address opened.</summary>
    public Scene1()
    {
        GameObject.All.Clear();
        SceneManager.Requested = null;
        Application.OpenedURL = null;

        var story = new GameObject("PlotInfo");
        TypeFx = story.AddComponent<AudioSource>();
        Narration = story.AddComponent<TextMeshProUGUI>();
        Logic = story.AddComponent<LogicManager>();
        Logic.A = new GameObject("A").AddComponent<TextMeshProUGUI>();
        Logic.B = new GameObject("B").AddComponent<TextMeshProUGUI>();
        Logic.C = new GameObject("C").AddComponent<TextMeshProUGUI>();
        Logic.Music = new GameObject("Music").AddComponent<AudioSource>();
        Logic.Music.clip = new AudioClip { name = "Music" };
        Logic.Music.Play();
        Logic.Win = new AudioClip { name = "Win" };
        Logic.Faild = new AudioClip { name = "Faild" };
        Logic.APlot = Read("APlot");
        Logic.BPlot = Read("BPlot");
        Logic.CPlot = Read("CPlot");

        Logic.BackPanel = Inactive("BackPanel");
        Back = Logic.BackPanel.AddComponent<BackMenu>();
        Back.Music = Logic.Music;
        Back.TypeFx = TypeFx;
        Back.BackText = Logic.BackPanel.AddComponent<TextMeshProUGUI>();
        Back.BackText.text = "你确定要返回主菜单嘛？\n(游戏进度无法保存哦)";

        Logic.GameEgg = Inactive("GameEgg");
        Egg = Logic.GameEgg.AddComponent<GameEggManager>();
        Egg.Music = Logic.Music;
        Egg.TypeFx = TypeFx;
        Egg.ImageVideo = Inactive("ImageVideo");
        Egg.video = Logic.GameEgg.AddComponent<VideoPlayer>();

        Logic.EndPanle = Inactive("EndPanle");
        Logic.DieInfo = Logic.EndPanle.AddComponent<TextMeshProUGUI>();

        var soundFX = new GameObject("SoundFXManager");
        Click = soundFX.AddComponent<AudioSource>();
        soundFX.AddComponent<SoundFXManager>();
    }

    /// <summary>Runs frames until nothing more happens without input or a scene is asked for; each frame is handed
    /// to the watcher.</summary>
    public void Settle(Action watch = null)
    {
        bool busy;
        do
        {
            busy = PlayerLoop.RunFrame();
            watch?.Invoke();
        } while (busy && SceneManager.Requested == null);
    }

    static string[] Read(string plot) => File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Plot", plot + ".txt"));

    static GameObject Inactive(string name)
    {
        var inactive = new GameObject(name);
        inactive.SetActive(false);
        return inactive;
    }
}
