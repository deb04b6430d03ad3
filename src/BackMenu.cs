/*
 * Shows a pause panel that asks before returning to the main menu. Enabling the panel freezes time
 * and pauses the typing sound. Close resumes the audio, restores time and the prompt text, then
 * hides the panel. Fake steps through a run of messages on each press, and BackMainMenu reloads
 * scene 0.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BackMenu : MonoBehaviour
{
    private const int V = 1;
    public AudioSource Music;
    public AudioSource TypeFx;
    public TextMeshProUGUI BackText;
    void OnEnable()
    {
        TypeFx.Pause();
        // Setting timeScale to 0 stops time-scaled gameplay while the panel is open; Close and
        // BackMainMenu set it back to 1.
        Time.timeScale = 0;
        if (TypeFx.isPlaying)
        {
            while (TypeFx.isPlaying)
            {
                TypeFx.Pause();
                if (!TypeFx.isPlaying) break;
            }
        }
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Close()
    {
        Music.UnPause();
        // The typing sound resumes only when LogicManager reports IsTypeDown as false.
        if (!LogicManager.LogicManagerIns.IsTypeDown)
        {
            TypeFx.UnPause();
        }
        // Resets the press counter so the next time the panel opens, Fake starts again from its
        // first message.
        FakeNum = 0;
        BackText.text = "你确定要返回主菜单嘛？\n(游戏进度无法保存哦)";
        Time.timeScale = 1;
        this.gameObject.SetActive(false);
    }
    int FakeNum;
    public void Fake()
    {
        SoundFXManager.GetSoundFXManager.PlayeBtnFX();
        // Each press up to the fifteenth picks a fixed message by the current count, 0 through 14.
        switch (FakeNum)
        {
            case 0: BackText.text = "点最左边的确定\n你点中间的干啥玩意\n想好了啊\n返回的话\n游戏进度可没法保存啊"; break;
            case 1: BackText.text = "都跟你说了\n点左边的\n还点中间的\n干啥玩意"; break;
            case 2: BackText.text = "听不懂我说的话？\n点左边的！！！"; break;
            case 3: BackText.text = "。。。。。。？\n你有毒？？？"; break;
            case 4: BackText.text = "一直点我好玩吗？？？"; break;
            case 5: BackText.text = "兄台。。。。\n你点够了没？"; break;
            case 6: BackText.text = "好啦好啦\n你不要点了"; break;
            case 7: BackText.text = "行啦行啦\n你别再点了了"; break;
            case 8: BackText.text = "不要再点了\n你听不懂啊!"; break;
            case 9: BackText.text = "差不多得了\n你点什么点啊！！"; break;
            case 10: BackText.text = "！！！！！\n要玩点左边！\n不要玩了点右边！！\n点我干啥？好玩啊！！！？？？"; break;
            case 11: BackText.text = "MDZZ\n.。。。。。\n。。。。。。。。。。。。。。。。。。\n。。。。。。。。。。。。。。"; break;
            case 12: BackText.text = "！！！！！！！！！！！！！！！！！！！！！！！！！！！\n！！！！！！！！！！！！！！！！！！！！！\n！！！！！！！！！！！！！！！！！！！\n！！！！！！！！！！！！！！！！！！"; break;
            case 13: BackText.text = "你这是非要点我的意思咯？"; break;
            case 14: BackText.text = "我看你还能按多少下"; break;
        }
        // From here on the text shows the count, and set milestone counts replace it with their
        // own text.
        if (FakeNum > 14)
        {
            BackText.text = "你已经按了" + FakeNum + "下";
            if (FakeNum == 20) { BackText.text = "你怕是有毒..."; }
            if (FakeNum == 50) { BackText.text = "怎么会有这么无聊的人"; }
            if (FakeNum == 100) { BackText.text = "你也是够无聊的..."; }
            if (FakeNum == 500) { BackText.text = "小伙子很有耐心啊..."; }
            if (FakeNum == 1000) { BackText.text = "。。。。。。\n你赢了好吧。。。。。。。"; }
            if (FakeNum == 1500) { BackText.text = "小伙子你是真的闲\n求求你别按了~~~"; }
            if (FakeNum == 2000) { BackText.text = ".......\n我从未见过如此厚颜无耻之人"; }
            if (FakeNum == 5000) { BackText.text = "行了行啦你赢了！！！\n再按一次\n整盘游戏都算你赢好不好？？\n之后咱们就别按了"; }
            // Only reachable after 5001 presses; it returns to the main menu through BackMainMenu.
            if (FakeNum == 5001)
            {
                BackMainMenu();
            }
        }
        // The count rises after the text is set, so press n shows n minus one: the sixteenth press
        // reads 15.
        FakeNum++;
    }
    public void BackMainMenu()
    {
        // Time is restored before loading, so the menu scene does not start frozen.
        Time.timeScale = 1;
        SceneManager.LoadSceneAsync(0);
    }
}
