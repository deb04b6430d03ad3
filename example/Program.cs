// The start: does the engine's part for scene 1 on a console. It runs frames until the screen settles, prints it,
// then turns the next typed line into a press: a, b, c (the choices), back, and close, fake, menu (the back panel's).
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

var scene = new Scene1();
// Remembers whether the extra's image was shown after the last settle, so a line prints only when
// that changes.
var image = false;
while (true)
{
    scene.Settle(() =>
    {
        var video = scene.Egg.video;
        // The image counts as shown only while both the extra's panel and its image are active,
        // since the panel comes up before the image does.
        var shown = scene.Logic.GameEgg.activeSelf && scene.Egg.ImageVideo.activeSelf;
        if (shown != image)
            Console.WriteLine(shown
                ? $"(hidden extra: clip {video.clip.name} plays, its image shown from frame {video.frame} of {video.frameCount})"
                : $"(hidden extra closed at frame {video.frame}; music, typing sound and time are back)");
        image = shown;
    });
    if (Application.OpenedURL != null) Console.WriteLine($"(opened in the browser: {Application.OpenedURL})");
    // Cleared once printed, so each opened address is reported a single time.
    Application.OpenedURL = null;
    Show(scene);
    // Checked after Show, so the last screen before a reload or the end is still printed.
    if (SceneManager.Requested == 1)
    {
        Console.WriteLine("(scene 1 loaded: a fresh game)");
        scene = new Scene1();
        continue;
    }
    if (SceneManager.Requested == 0)
    {
        Console.WriteLine("(scene 0, the main menu, asked for: it has no code in this project, so the game ends here)");
        return;
    }

    var command = Console.ReadLine()?.Trim();
    // ReadLine gives null at the end of input, which ends the game instead of looping.
    if (command == null) return;
    Console.WriteLine("> " + command);
    switch (command)
    {
        case "a": scene.Logic.Achoose(); break;
        case "b": scene.Logic.Bchoose(); break;
        case "c": scene.Logic.Cchoose(); break;
        case "back": scene.Logic.Back(); break;
        case "close": scene.Back.Close(); break;
        case "fake": scene.Back.Fake(); break;
        case "menu": scene.Back.BackMainMenu(); break;
        default: Console.WriteLine("(commands: a, b, c, back, close, fake, menu)"); break;
    }
}

// Prints only the parts that are enabled or active, so a hidden panel leaves no stale text.
static void Show(Scene1 scene)
{
    var logic = scene.Logic;
    Console.WriteLine("------------------------------");
    if (scene.Narration.enabled) Console.WriteLine(scene.Narration.text);
    if (logic.A.enabled) Console.WriteLine($"a [{logic.A.text}]   b [{logic.B.text}]   c [{logic.C.text}]");
    if (logic.EndPanle.activeSelf) Console.WriteLine(logic.DieInfo.text);
    if (logic.BackPanel.activeSelf) Console.WriteLine($"back panel: {scene.Back.BackText.text}\n[close] [fake] [menu]");
    Console.WriteLine($"music: {logic.Music.clip.name}{(logic.Music.isPlaying ? "" : " (paused)")}");
    Console.WriteLine("------------------------------");
}
