/*
 * Plays scene 1 through the stubs by calling the choice and back-panel methods directly, then
 * checks the typed text, the choice labels, the music, the time scale and the scene asked for.
 * Play builds a fresh scene and settles it; Press turns a string of letters into presses, each
 * followed by Settle; Frames runs a fixed number of frames without waiting for the scene to go
 * idle. Each new Scene1 clears the objects, the scene request and the opened address, but not the
 * time scale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so the tests run one at a time: the scripts share static state.
public class GameTests
{
    const string PointOne = "此时你刚准备起身去拿纸擦屁股 \n 发现厕所的卫生纸没了 \n 于是你决定 ";
    const string AfterwardsPoint = "你回过神来\n发现自己还在厕所里";

    /// <summary>
    /// Some tests leave timeScale at 0, and Scene1 does not reset it; xUnit builds a new instance
    /// for each test, so this runs before every one.
    /// </summary>
    public GameTests() => Time.timeScale = 1;

    static Scene1 Play(string presses)
    {
        var scene = new Scene1();
        scene.Settle();
        Press(scene, presses);
        return scene;
    }

    /// <summary>
    /// Any letter other than a or b presses C. Settling after each press lets the typing finish, so
    /// the next press lands on finished text.
    /// </summary>
    static void Press(Scene1 scene, string presses)
    {
        foreach (var button in presses)
        {
            (button == 'a' ? scene.Logic.Achoose : button == 'b' ? (Action)scene.Logic.Bchoose : scene.Logic.Cchoose)();
            scene.Settle();
        }
    }

    static string[] Labels(Scene1 scene) => new[] { scene.Logic.A.text, scene.Logic.B.text, scene.Logic.C.text };

    /// <summary>
    /// Unlike Settle, this stops after exactly count frames even when more could happen, so a test
    /// can act while text is still being typed or step the video one frame at a time.
    /// </summary>
    static void Frames(int count)
    {
        for (var i = 0; i < count; i++) PlayerLoop.RunFrame();
    }

    [Fact]
    public void OpeningTypesTheReversedYearAndDateLetterByLetterAndOffersOnlyA()
    {
        var scene = new Scene1();
        var shown = new List<string>();
        // Recording the narration after every frame keeps each partly typed state, not just the
        // last one.
        scene.Settle(() => shown.Add(scene.Narration.text));
        var today = DateTime.Today;
        var year = today.Year.ToString();
        // The year's four digits are reversed: digits 1, 2, 3, 4 become 4321. This indexing
        // assumes a four-digit year.
        var opening = $"{year[3]}{year[2]}{year[1]}{year[0]}年{today.Month}月{today.Day}日"
            + "\n你在某小区公共厕所里上厕所\n正当你上完厕所\n准备起身时\n你发现了一个很严重的问题。。。。。。";
        // Every prefix, from one character up to the whole text, must have been seen with a
        // trailing underscore. So the text is typed one character per step, with a cursor.
        Assert.All(Enumerable.Range(1, opening.Length), typed => Assert.Contains(opening[..typed] + "_", shown));
        Assert.Equal(opening, scene.Narration.text);
        // Only the A slot has a label at the opening; B and C stay null.
        Assert.Equal(new[] { "上完厕所了起身~~！", null, null }, Labels(scene));

        // Pressing b with no label in that slot leaves the opening as it was.
        Press(scene, "b");
        Assert.Equal(opening, scene.Narration.text);
    }

    [Fact]
    public void ChoiceClicksThenTypesTheNextPointOfItsBranchWithItsLabels()
    {
        var scene = Play("");
        Assert.False(scene.Click.isPlaying);
        scene.Logic.Achoose();
        // The click plays at the press itself, before any frame has run.
        Assert.True(scene.Click.isPlaying);
        scene.Settle();
        Assert.Equal(PointOne, scene.Narration.text);
        Assert.Equal(new[] { " 掏一下口袋说不定有纸 ", " 敲一下隔壁包间 ", " 掏出手机" }, Labels(scene));

        Press(scene, "c");
        Assert.Equal("你掏出了手机\n发现手机只剩1%的电了", scene.Narration.text);
        Assert.Equal(new[] { "手机关机了，放回口袋", "给游戏打个好评", "单手玩手机" }, Labels(scene));
    }

    [Fact]
    public void PressesWhileTypingOrOnASingleSpaceSlotDoNothing()
    {
        var scene = Play("ab");
        scene.Logic.Bchoose();
        // Ten frames after the press, the next point is expected to be still typing, so the C
        // press that follows must be ignored.
        Frames(10);
        scene.Logic.Cchoose();
        scene.Settle();
        Assert.Equal(PointOne, scene.Narration.text);
        Assert.Equal(new[] { " 掏一下口袋说不定有纸", " ", "掏出手机" }, Labels(scene));

        // The B slot holds a single space, and a press on it changes neither the text nor the
        // labels.
        Press(scene, "b");
        Assert.Equal(PointOne, scene.Narration.text);
        Assert.Equal(new[] { " 掏一下口袋说不定有纸", " ", "掏出手机" }, Labels(scene));
    }

    [Fact]
    public void BackCodesReturnToPointOneAndRewriteItWithoutThePhoneThenTheKnock()
    {
        var scene = Play("aac");
        Assert.Equal(PointOne, scene.Narration.text);
        Assert.Equal(new[] { " 掏一下口袋说不定有纸 ", " 敲一下隔壁包间 ", " 掏出手机" }, Labels(scene));

        // Each return to point one here drops one more option. After "ca", the C label is null and
        // the B label loses its trailing space.
        Press(scene, "ca");
        Assert.Equal(PointOne, scene.Narration.text);
        Assert.Equal(new[] { " 掏一下口袋说不定有纸 ", " 敲一下隔壁包间", null }, Labels(scene));

        Press(scene, "bb");
        Assert.Equal(PointOne, scene.Narration.text);
        Assert.Equal(new[] { " 掏一下口袋说不定有纸", null, null }, Labels(scene));
    }

    [Fact]
    public void FailureCodeTypesItsEndingOnTheEndPanelThenReloadsSceneOneAfterThreeSeconds()
    {
        var scene = Play("ac");
        // The ending takes effect at the press, before any frame: the end panel shows, the
        // narration and choices are disabled, and the music is switched to the Faild clip.
        scene.Logic.Cchoose();
        Assert.True(scene.Logic.EndPanle.activeSelf);
        Assert.False(scene.Narration.enabled || scene.Logic.A.enabled || scene.Logic.B.enabled || scene.Logic.C.enabled);
        Assert.Same(scene.Logic.Faild, scene.Logic.Music.clip);
        Assert.True(scene.Logic.Music.isPlaying);

        const string ending = "你因为手机掉入了厕所且满手是屎，而深深地陷入了尴尬的境地\n于是你打算与世长辞\n哦~~！再见了这个世界\n(游戏失败)\n（游戏将在三秒后重启）";
        int frames = 0, typedAt = -1;
        // typedAt is the first frame at which the whole ending is shown. Settle stops when scene 1
        // is asked for, so frames ends on that frame.
        scene.Settle(() =>
        {
            frames++;
            if (typedAt < 0 && scene.Logic.DieInfo.text == ending) typedAt = frames;
        });
        Assert.Equal(ending, scene.Logic.DieInfo.text);
        Assert.Equal(1, SceneManager.Requested);
        // At 0.02 s per frame, 3 s is 150 frames, so the reload must come 150 to 155 frames after
        // the ending is fully typed.
        Assert.InRange((frames - typedAt) * PlayerLoop.Step, 3, 3.1);
    }

    [Fact]
    public void VictoryCodePlaysWinTypesItsEndingThenAsksForTheMainMenu()
    {
        var scene = Play("aa");
        scene.Logic.Achoose();
        // The Win clip is set at the press, before any frame runs.
        Assert.Same(scene.Logic.Win, scene.Logic.Music.clip);
        scene.Settle();
        Assert.StartsWith("你翻开了伏尼契手稿\n由于你3岁就能抬头\n", scene.Logic.DieInfo.text);
        Assert.EndsWith("（三秒后返回主菜单）", scene.Logic.DieInfo.text);
        Assert.Equal(0, SceneManager.Requested);
    }

    [Fact]
    public void StoreCodeOpensTheStoreAddress()
    {
        Play("acb");
        Assert.Equal("https://www.taptap.com/app/YOUR_APP_ID", Application.OpenedURL);
    }

    [Fact]
    public void HiddenExtraPlaysItsClipWithTimeFrozenThenGivesMusicTypingAndTimeBack()
    {
        var scene = Play("ab");
        scene.Logic.Cchoose();
        // With the time scale at 0, waits for seconds cannot go on, but the stub video still moves
        // one frame per frame.
        Assert.Equal(0, Time.timeScale);
        Assert.False(scene.TypeFx.enabled);
        Assert.False(scene.Logic.Music.isPlaying);
        Assert.True(scene.Logic.GameEgg.activeSelf);
        Assert.Equal("G1", scene.Egg.video.clip.name);
        Assert.False(scene.Egg.ImageVideo.activeSelf);

        // The first frame only prepares the clip, while frameCount is still 0, so the image is
        // expected from the second frame.
        Frames(1);
        Assert.True(scene.Logic.GameEgg.activeSelf);
        Assert.False(scene.Egg.ImageVideo.activeSelf);
        Frames(1);
        Assert.True(scene.Egg.ImageVideo.activeSelf);
        // This runs at most 20 frames, so if the extra never closes the test fails instead of
        // looping.
        for (var i = 0; i < 20 && scene.Logic.GameEgg.activeSelf; i++) Frames(1);
        Assert.False(scene.Logic.GameEgg.activeSelf);
        Assert.Equal(10 - 2, scene.Egg.video.frame);
        Assert.Equal(1, Time.timeScale);
        Assert.True(scene.TypeFx.enabled && scene.TypeFx.isPlaying && scene.Logic.Music.isPlaying);

        scene.Settle();
        Assert.Equal(AfterwardsPoint, scene.Narration.text);
    }

    [Fact]
    public void BackPanelFreezesTheGameTauntsClosesAndGoesToTheMainMenu()
    {
        // No Settle here: twenty frames stop the opening partway through, while the typing sound
        // is still playing.
        var scene = new Scene1();
        Frames(20);
        Assert.True(scene.TypeFx.isPlaying);
        var typing = scene.Narration.text;
        scene.Logic.Back();
        Assert.False(scene.Logic.Music.isPlaying || scene.TypeFx.isPlaying);
        Assert.Equal(0, Time.timeScale);
        // At a time scale of 0, a wait for seconds cannot go on, so Settle returns at once and the
        // text does not move.
        scene.Settle();
        Assert.Equal(typing, scene.Narration.text);

        var taunts = new List<string>();
        for (var i = 0; i <= 20; i++)
        {
            scene.Back.Fake();
            taunts.Add(scene.Back.BackText.text);
        }
        Assert.StartsWith("点最左边的确定\n", taunts[0]);
        Assert.Equal("你已经按了15下", taunts[15]);
        Assert.Equal("你怕是有毒...", taunts[20]);
        Assert.True(scene.Click.isPlaying);

        scene.Back.Close();
        Assert.False(scene.Logic.BackPanel.activeSelf);
        Assert.Equal("你确定要返回主菜单嘛？\n(游戏进度无法保存哦)", scene.Back.BackText.text);
        Assert.Equal(1, Time.timeScale);
        Assert.True(scene.Logic.Music.isPlaying && scene.TypeFx.isPlaying);

        scene.Logic.Back();
        // After the panel is reopened, 5001 more Fake presses ask for no scene, and the next one
        // asks for scene 0.
        for (var i = 0; i < 5001; i++) scene.Back.Fake();
        Assert.Null(SceneManager.Requested);
        scene.Back.Fake();
        Assert.Equal(0, SceneManager.Requested);

        // The request is cleared so BackMainMenu is checked on its own, including that it sets the
        // time scale back to 1.
        SceneManager.Requested = null;
        scene.Back.BackMainMenu();
        Assert.Equal(0, SceneManager.Requested);
        Assert.Equal(1, Time.timeScale);
    }
}
