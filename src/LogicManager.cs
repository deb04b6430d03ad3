/*
 * Runs a branching text adventure in which each plot point is a string split on '|': part 0 is the
 * narrative, and the later parts are option entries written as label&code. Start types an opening
 * text. After that, each option press goes through Achoose, Bchoose or Cchoose, which pass the
 * chosen entry to CheckFX to apply its code and move PlotNum. LoadPlotText then fetches that index
 * from the array that matches the button and hands the narrative to a typing coroutine, which
 * fills the option labels once it finishes. A code can step PlotNum back, rewrite point 1 of the
 * arrays, type a failure or ending text that loads a scene three seconds later, or open the egg
 * panel. PlotNum, NowPlotinfo, canchoose and the two story flags are shared across these steps,
 * and the egg and back-menu paths set Time.timeScale to zero, which stalls every WaitForSeconds in
 * the typing coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene-wide controller reached through the static LogicManagerIns. It expects an AudioSource and
/// a TextMeshProUGUI on its own GameObject, which Start picks up as the typing sound and the
/// narrative label.
/// </summary>
public class LogicManager : MonoBehaviour
{

    /// <summary>
    /// Set to this instance in Awake so it can be reached statically; if several instances exist,
    /// the last one to wake wins.
    /// </summary>
    public static LogicManager LogicManagerIns;
    /// <summary>
    /// TypeAudio and PlotInfo are fetched from this GameObject in Start rather than assigned in the
    /// Inspector, so both are null until Start runs.
    /// </summary>
    private AudioSource TypeAudio;
    private TextMeshProUGUI PlotInfo;
    /// <summary>
    /// Option labels filled by LoadChooseText. Their text doubles as the press guard in the
    /// choosers: null or a single space means the slot can't be pressed.
    /// </summary>
    public TextMeshProUGUI A, B, C;
    public GameObject GameEgg;
    /// <summary>
    /// Holds the last G code passed to ShowEgg; it is public but hidden in the Inspector and only
    /// set at runtime.
    /// </summary>
    [HideInInspector]
    public string EggCode;
    public AudioSource Music;

    /// <summary>
    /// Win plays for end codes and Faild for die codes, both through Music, replacing whatever clip
    /// it held.
    /// </summary>
    public AudioClip Win, Faild;

    public GameObject BackPanel;
    //玩家选择
    public enum PlotType
    {
        A,
        B,
        C
    }

    //开场
    string Text1;
    //A的剧情点
    public string[] APlot;
    //B的剧情点
    public string[] BPlot;
    //C的剧情点
    public string[] CPlot;
    /// <summary>
    /// Four entries so that the first press on A finds an entry at index 1 before any plot is
    /// loaded. "1" contains no '&amp;', so CheckFX treats it as plain and advances PlotNum from 0
    /// to 1.
    /// </summary>
    string[] NowPlotinfo = { "1", "1", "1", "1" };

    private void Awake()
    {
        LogicManagerIns = this;
    }

    //玩家当前进入剧情点
    int PlotNum = 0;

    //手机的变量
    bool hasPhone = true;
    /// <summary>
    /// hasBchoose and hasPhone each start true and are cleared by one of the -1set codes; each flag
    /// decides whether the other code's rewrite of point 1 keeps an extra option.
    /// </summary>
    bool hasBchoose = true;
    //能否选择
    bool canchoose = false;
    /// <summary>
    /// Splits the string at index Pnum of the array chosen by plotType on '|', keeps the parts in
    /// NowPlotinfo for the next press and for LoadChooseText, and types part 0. Pnum must lie
    /// inside that array. For example, the first press on A calls this with PlotType.A and 1, which
    /// loads APlot[1].
    /// </summary>
    public void LoadPlotText(PlotType plotType, int Pnum)
    {
        switch (plotType)
        {
            case PlotType.A:
                NowPlotinfo = APlot[Pnum].Split('|');
                StartCoroutine(UpdateGamePlotInfo(NowPlotinfo[0]));
                break;
            case PlotType.B:
                NowPlotinfo = BPlot[Pnum].Split('|');
                StartCoroutine(UpdateGamePlotInfo(NowPlotinfo[0]));
                break;
            case PlotType.C:
                NowPlotinfo = CPlot[Pnum].Split('|');
                StartCoroutine(UpdateGamePlotInfo(NowPlotinfo[0]));
                break;
        }
    }
    /// <summary>
    /// Applies the code written after the '&amp;' of one option entry. A null entry, a single
    /// space, or an entry without '&amp;' leaves IsThisPlotEnd false, so PlotNum simply advances.
    /// Each code is tested by its own if, and the last step moves PlotNum by exactly one every
    /// time: up for most codes, down for the -1 family.
    /// </summary>
    public void CheckFX(string info)
    {
        bool IsThisPlotEnd = false;
        if (info != null && info != " ")
        {
            // For example, "label&die3" splits into ["label", "die3"]; only index 1 is inspected,
            // so anything after a second '&' is ignored.
            string[] _Info = info.Split('&');
            if (_Info.Length >= 2)
            {
                if (_Info[1] == "-1")
                {
                    IsThisPlotEnd = true;   //当..&-1    时，结束当前剧情，通过玩家输入来开始下一个剧情点
                }

                if (_Info[1] == "-1set1")    //当..&-1set1   时，结束当前剧情，将剧情1的剧情改变
                {
                    IsThisPlotEnd = true;

                    // hasBchoose is false only after -1set2 has run; in that case the second
                    // option is dropped and point 1 keeps a single option.
                    if (hasBchoose)
                    {
                        APlot[1] = "此时你刚准备起身去拿纸擦屁股 / 发现厕所的卫生纸没了 / 于是你决定 | 掏一下口袋说不定有纸 | 敲一下隔壁包间";
                        BPlot[1] = "此时你刚准备起身去拿纸擦屁股 / 发现厕所的卫生纸没了 / 于是你决定 | 掏一下口袋说不定有纸 | 敲一下隔壁包间";
                    }
                    else
                    {
                        APlot[1] = "此时你刚准备起身去拿纸擦屁股 / 发现厕所的卫生纸没了 / 于是你决定 | 掏一下口袋说不定有纸 ";
                        BPlot[1] = "此时你刚准备起身去拿纸擦屁股 / 发现厕所的卫生纸没了 / 于是你决定 | 掏一下口袋说不定有纸";

                    }

                    // Records that -1set1 has run, so a later -1set2 rewrite leaves out its third
                    // option.
                    hasPhone = false;
                }

                if (_Info[1] == "-1set2")     //当..&-1set2    时，结束当前剧情，将剧情2的剧情改变
                {
                    IsThisPlotEnd = true;
                    // The single space between the two pipes becomes option B as " ", which
                    // Bchoose rejects, so only A and C can be pressed. None of these rewritten
                    // entries carries an '&' code, so choosing one just advances PlotNum.
                    if (hasPhone)
                    {
                        APlot[1] = "此时你刚准备起身去拿纸擦屁股 / 发现厕所的卫生纸没了 / 于是你决定 | 掏一下口袋说不定有纸| |掏出手机";
                        BPlot[1] = "此时你刚准备起身去拿纸擦屁股 / 发现厕所的卫生纸没了 / 于是你决定 | 掏一下口袋说不定有纸| |掏出手机";
                        CPlot[1] = "此时你刚准备起身去拿纸擦屁股 / 发现厕所的卫生纸没了 / 于是你决定 | 掏一下口袋说不定有纸| |掏出手机";
                    }
                    else
                    {
                        APlot[1] = "此时你刚准备起身去拿纸擦屁股 / 发现厕所的卫生纸没了 / 于是你决定 | 掏一下口袋说不定有纸";
                        BPlot[1] = "此时你刚准备起身去拿纸擦屁股 / 发现厕所的卫生纸没了 / 于是你决定 | 掏一下口袋说不定有纸";
                        CPlot[1] = "此时你刚准备起身去拿纸擦屁股 / 发现厕所的卫生纸没了 / 于是你决定 | 掏一下口袋说不定有纸";
                    }


                    // Records that -1set2 has run, so a later -1set1 rewrite omits its second
                    // option.
                    hasBchoose = false;
                }
                // Failure ending: hides the narrative and option labels, shows EndPanle, switches
                // Music to Faild and types the text into DieInfo. isEnd stays false, so
                // UpdateDieInfo reloads scene 1 after its delay. Every die code below follows the
                // same steps with its own text.
                if (_Info[1] == "die1")
                {
                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "你因为手机掉入了厕所且满手是屎，而深深地陷入了尴尬的境地/于是你打算与世长辞/哦~~！再见了这个世界/(游戏失败)/（游戏将在三秒后重启）";
                    // The calling chooser still runs LoadPlotText after CheckFX returns, so a
                    // plot-typing coroutine runs alongside this one and writes into the now
                    // disabled PlotInfo and option labels.
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die2")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "你看到了小心地(de)滑的标志/于是你小心地在地上滑/滑着滑着，你摔了个狗吃屎/当场去世~/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die3")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "你再冲了一遍厕所/但由于你按地太用力/你把自己给一起冲走了/嗯~~~~这算不算逃出厕所了呢？/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die4")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "你多吃了一口屎/突然喊道~~！/这~！这~！这~！这屎里有毒~~！/啊~~！嗝屁了/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die5")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "你发现自己被困厕所/心里  掀起波澜~~~/于是你当场自闭死了/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die6")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "由于你待在通风管道里太久/你突然犯了幽闭恐惧症/扑街了/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die7")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "你很沙雕地把自己给敲死了/我从没见过如此沙雕的死法/你真是个极品/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die8")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "你父母从小教育你好吃的东西要和别人分享/但有些东西。。。。。/嗯。。。。自己体会/作为游戏的作者/实在看不下去你这做法/把你搞死了/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die9")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "你二话不说把天花板吃了/但吃的时候噎住/死了/哎~~醉了/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die10")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "你难道不知道/好奇害死猫嘛？/盒子里装着一枚炸弹/pong~~！净化荧屏，世界和平/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die11")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "我是真不知道/你为啥要选这个选项/你非要选自杀/哎醉了~~/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die12")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "你宛如智障一般/在洞里进进出出/太沙雕了/我看不下去了/死了算了/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die13")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "行啊~~/你唱~~接着唱~/ 还浪漫的土耳其/去地狱吧/啪~~扑街/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die14")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "还有东京和巴黎~~/然后/我们一起学猫叫一起/瞄~~/瞄~~/瞄~~/瞄你个头/沙雕/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die15")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "你朝着亮光的方向走了出去~~/你渐渐地靠近光源处/光线越来越强！/啊~~/闪瞎眼睛了！！/卧槽~~/（嗝屁）/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die16")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "你咕咚咕咚地把非牛顿流体给喝了下去~~/你喝的太猛了/噎住了你的喉咙/啊~~/嗝屁~~~/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die17")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "干干巴巴的~~/麻麻赖赖的/一点都不圆润/盘它！~~/老鼠在你手上盘来盘去/于是你感染上了/火山硅酸盐超微粉尘肺部沉积病/(简称 矽肺病)/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die18")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "动次打次~~/动次打次/你和老鼠们一起/欢快地跳起舞来~~/跳的精疲力尽/猝死了/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die19")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "你因为过度鬼畜/患上了/Cajal氏间质细胞增生合并肠道神经元发育异常/导致的/卡普格拉妄想综合症/间接引发的/呼吸系统异常/导致窒息而死/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die20")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "选啥不好~~/非要选这个选项/不就一些奇怪的声音/还吓到尿裤子/至于嘛~~~~/哎~~~~/醉了~/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die21")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "你扔掉了伏尼契手稿/可是你没有想到这是一本/蕴藏着宇宙奥秘的/圣书/你对这本书的轻视/为你惹来了/杀身之祸/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die22")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "你选择了走中间/走着走着/咚！！！/你一头撞到了墙上/死了/（都说了分叉口，分叉口）/你非要走中间/哎~~~~~/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die23")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "你选择了走中间/走着走着/咚！！！/你一头撞到了墙上/死了/（都说了分叉口，分叉口）/你非要走中间/哎~~~~~/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "die24")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    Music.clip = Faild;
                    Music.Play();
                    string endInfo = "猴子见你没有理它/他决定让你尝一下零糖麦片/emmmm~~~~~~/(游戏失败)/（游戏将在三秒后重启）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                // G codes only open the egg panel through ShowEgg and leave the plot running.
                // ShowEgg sets timeScale to zero, so the next point's typing waits until timeScale
                // is raised again.
                if (_Info[1] == "G1")
                {
                    ShowEgg(_Info[1]);
                }
                if (_Info[1] == "G2")
                {
                    ShowEgg(_Info[1]);
                }
                if (_Info[1] == "G3")
                {
                    ShowEgg(_Info[1]);
                }
                if (_Info[1] == "G4")
                {
                    ShowEgg(_Info[1]);
                }
                if (_Info[1] == "G5")
                {
                    ShowEgg(_Info[1]);
                }
                if (_Info[1] == "G6")
                {
                    ShowEgg(_Info[1]);
                }
                if (_Info[1] == "G7")
                {
                    ShowEgg(_Info[1]);
                }
                // Opens an external page through the platform's handler; otherwise it advances
                // like a plain option.
                if (_Info[1] == "df")
                {
                    Application.OpenURL("https://www.taptap.com/app/YOUR_APP_ID");
                }
                // Success ending: the same steps as the die codes, but with the Win clip and isEnd
                // set to true, which makes UpdateDieInfo load scene 0 instead of 1. isEnd is set
                // here before the coroutine's delay ends, so the check there sees it.
                if (_Info[1] == "end1")
                {
                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    isEnd = true;
                    Music.clip = Win;
                    Music.Play();
                    string endInfo = "你成功逃离了厕所/但你走了出去/发现外面却是一个更大的厕所/这.....这......这不可能~~~/你陷入了无尽的循环之中/(恭喜你达成结局[1])/(游戏共有7个结局)/（三秒后返回主菜单）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "end2")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    isEnd = true;
                    Music.clip = Win;
                    Music.Play();
                    string endInfo = "卧槽~~这土味情话/盒神听了十分感动/于是你和盒神终成眷属/几年以后/你们家庭美满幸福/(官方吐槽:这应该算是好结局吧。。。。)/(恭喜你达成结局[2])/(游戏共有7个结局)/（三秒后返回主菜单）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "end3")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    isEnd = true;
                    Music.clip = Win;
                    Music.Play();
                    string endInfo = "你通过观察流体表面反射光的/波粒二象性/根据普朗克黑体辐射定律/和爱因斯坦光电效应方程/以及海森堡不确定性原理/你计算出了粒子的分布概率/观察了光子的客观状态/使自己进入了量子叠加态/从而引发了量子纠缠现象/成功逃离了厕所！！！/(官方吐槽:这结局有点牛逼)/(恭喜你达成结局[3])/(游戏共有7个结局)/（三秒后返回主菜单）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "end4")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    isEnd = true;
                    Music.clip = Win;
                    Music.Play();
                    string endInfo = "你翻开了伏尼契手稿/由于你3岁就能抬头/智慧超群/智商250/于是在你的努力下/破解了其中的奥秘/掌握了宇宙的真理/在宇宙真理的帮助下/你顺利地逃离了厕所/(恭喜你达成结局[4])/(游戏共有7个结局)/（三秒后返回主菜单）";
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "end5")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    isEnd = true;
                    Music.clip = Win;
                    Music.Play();
                    string endInfo = "";
                    // The text depends on today's date: on two fixed days a holiday text replaces
                    // the regular one. end6 and end7 repeat this same check.
                    if (System.DateTime.Today.Year == 2019 && System.DateTime.Today.Month == 2 && (System.DateTime.Today.Day == 4 || System.DateTime.Today.Day == 5))
                    {
                        endInfo = "新年到了/就别待在厕所里了/好好地去陪陪家人吧~~~~/新年最重要的就是一家人/团团圆圆/祝你新年快乐/！！！！！！/(恭喜你达成节日结局)/(此结局只有在2019年除夕和除夕第二天才会触发！！！)/如果您能玩到这个结局/你真的太幸运了/愿您新的一年能够心想事成/万事如意/（三秒后返回主菜单）";
                    }
                    else
                    {
                        endInfo = "啥是佩奇啊/其实佩奇是一台鼓风机/咳咳/(恭喜你达成[5])/(游戏共有10个结局)/（三秒后返回主菜单）";
                    }
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "end6")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    isEnd = true;
                    Music.clip = Win;
                    Music.Play();
                    string endInfo = "";
                    if (System.DateTime.Today.Year == 2019 && System.DateTime.Today.Month == 2 && (System.DateTime.Today.Day == 4 || System.DateTime.Today.Day == 5))
                    {
                        endInfo = "新年到了/就别待在厕所里了/好好地去陪陪家人吧~~~~/新年最重要的就是一家人/团团圆圆/祝你新年快乐/！！！！！！/(恭喜你达成节日结局)/(此结局只有在2019年除夕和除夕第二天才会触发！！！)/如果您能玩到这个结局/你真的太幸运了/愿您新的一年能够心想事成/万事如意/（三秒后返回主菜单）";
                    }
                    else
                    {
                        endInfo = "啥是佩奇/其实佩奇是一台鼓风机/咳咳/(恭喜你达成[6])/(游戏共有10个结局)/（三秒后返回主菜单）";
                    }
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
                if (_Info[1] == "end7")
                {

                    PlotInfo.enabled = false;
                    A.enabled = false;
                    B.enabled = false;
                    C.enabled = false;
                    EndPanle.SetActive(true);
                    isEnd = true;
                    Music.clip = Win;
                    Music.Play();
                    string endInfo = "";
                    if (System.DateTime.Today.Year == 2019 && System.DateTime.Today.Month == 2 && (System.DateTime.Today.Day == 4 || System.DateTime.Today.Day == 5))
                    {
                        endInfo = "新年到了/就别待在厕所里了/好好地去陪陪家人吧~~~~/新年最重要的就是一家人/团团圆圆/祝你新年快乐/！！！！！！/(恭喜你达成节日结局)/(此结局只有在2019年除夕和除夕第二天才会触发！！！)/如果您能玩到这个结局/你真的太幸运了/愿您新的一年能够心想事成/万事如意/（三秒后返回主菜单）";
                    }
                    else
                    {
                        endInfo = "有钱就是好啊~~~/哎~~~~/(恭喜你达成[7])/（最后一个结局）/（如果您觉得游戏还不错，请麻烦在TapTap上给我好评）/(游戏共有7个结局)/（三秒后返回主菜单）";
                    }
                    StartCoroutine(UpdateDieInfo(endInfo));
                }
            }
        }

        //玩家可通过下次点击传入的按钮时进入下一段剧情点
        if (!IsThisPlotEnd)
        {
            // Example: at PlotNum 2, a plain option moves to 3 and loads index 3 of the pressed
            // button's array. A -1 code moves to 1 instead and reloads index 1, which -1set1 or
            // -1set2 may have just rewritten.
            PlotNum++;
        }
        else
        {
            PlotNum--;
        }

    }
    void Start()
    {
        // Both components are fetched before the opening coroutine starts, because that coroutine
        // uses both of them.
        TypeAudio = GetComponent<AudioSource>();
        PlotInfo = GetComponent<TextMeshProUGUI>();
        #region 日期
        string tempyear = System.DateTime.Today.Year.ToString();
        // Builds the date line with the year's four characters in reverse order, so a year written
        // abcd shows as dcba; this needs at least four characters. The '\n' here breaks lines
        // directly, unlike the '/' that the typing loop converts.
        Text1 = tempyear[3].ToString() + tempyear[2].ToString() + tempyear[1].ToString() + tempyear[0].ToString() + "年"
            + System.DateTime.Today.Month + "月" + System.DateTime.Today.Day + "日"
            + "\n你在某小区公共厕所里上厕所\n正当你上完厕所\n准备起身时\n你发现了一个很严重的问题。。。。。。";
        #endregion
        //开始执行第一段剧情
        //打开叙述流程打印到PlotInfo上的协程
        StartCoroutine(UpdateGamePlotInfo(Text1));
    }
    void Update()
    {

    }
    /// <summary>
    /// Set only by end codes and read once by UpdateDieInfo after its delay to choose scene 0 over
    /// scene 1.
    /// </summary>
    bool isEnd = false;
    //将剧情文字呈现至屏幕
    IEnumerator UpdateDieInfo(string PlotText)
    {
        // Types an ending into DieInfo at 0.2 s per character, using the same scheme as
        // UpdateGamePlotInfo: '/' becomes a newline and '_' marks the cursor. It then waits three
        // seconds and loads scene 1 after a failure, or scene 0 when isEnd is set.
        yield return new WaitForEndOfFrame();
        IsTypeDown = false;
        canchoose = false;
        PlotInfo.text = null;
        DieInfo.text = null;
        ClearChooseText();
        string Plot = null;
        TypeAudio.Play();
        for (int i = 0; i < PlotText.Length; i++)
        {
            if (PlotText[i] == '/')
            {
                Plot += "\n";
            }
            else
            {
                Plot += PlotText[i].ToString();
                // The typing sound plays only during the wait after a visible character: it is
                // unpaused here and paused after the wait, so a '/' step stays silent.
                TypeAudio.UnPause();
            }
            DieInfo.text = Plot + "_";
            yield return new WaitForSeconds(0.2f);
            TypeAudio.Pause();
        }
        // Drops the trailing '_' by cutting the text back to the length of Plot.
        DieInfo.text = DieInfo.text.Remove(Plot.Length);
        IsTypeDown = true;
        // WaitForSeconds runs on scaled time, so while timeScale is zero the scene change is held
        // back.
        yield return new WaitForSeconds(3f);
        if (!isEnd)
            SceneManager.LoadSceneAsync(1);
        else
            SceneManager.LoadSceneAsync(0);

        yield return new WaitForEndOfFrame();
    }
    IEnumerator UpdateGamePlotInfo(string PlotText)
    {
        // Types the narrative into PlotInfo at 0.15 s per character, then enables presses and
        // fills the option labels. Clearing the labels first means every chooser guard fails
        // during typing, on top of canchoose being false.
        yield return new WaitForEndOfFrame();
        canchoose = false;

        IsTypeDown = false;
        PlotInfo.text = null;
        ClearChooseText();
        // Plot starts as null and grows by one character per step. The trim below reads
        // Plot.Length, so PlotText needs at least one character.
        string Plot = null;
        TypeAudio.Play();
        for (int i = 0; i < PlotText.Length; i++)
        {
            if (PlotText[i] == '/')
            {
                Plot += "\n";
            }
            else
            {
                TypeAudio.UnPause();
                Plot += PlotText[i].ToString();
            }
            PlotInfo.text = Plot + "_";
            yield return new WaitForSeconds(0.15f);
            TypeAudio.Pause();
        }
        // Example: the text "ab/c" types "a_", "ab_", "ab\n_" and "ab\nc_"; cutting back to Plot's
        // length of 4 leaves "ab\nc".
        PlotInfo.text = PlotInfo.text.Remove(Plot.Length);
        IsTypeDown = true;
        yield return new WaitForEndOfFrame();
        canchoose = true;
        // At PlotNum 0 only the opening is on screen and NowPlotinfo still holds its initial
        // entries, so option A gets a fixed label while B and C stay null.
        if (PlotNum == 0)
        {
            A.text = "上完厕所了起身~~！";
        }
        else
        {
            LoadChooseText(NowPlotinfo);
        }
    }
    public void ShowEgg(string code)
    {
        // Freezes scaled time and disables the typing sound before recording the code and showing
        // GameEgg; nothing in this method turns TypeAudio back on or restores timeScale.
        Time.timeScale = 0;
        TypeAudio.enabled = false;
        EggCode = code;
        GameEgg.SetActive(true);
    }
    //输出选项内容
    public void LoadChooseText(string[] ChooseText)
    {
        // Slots 1 to 3 mirror option entries 1 to 3, and slot 0 is unused, so a point may carry at
        // most three options. An entry missing from the point leaves its slot null, which blocks
        // that button. Example: "text|Go&die2|Wait" sets A to "Go", B to "Wait" and C to null.
        string[] Atext = new string[4];
        for (int i = 1; i < ChooseText.Length; i++)
        {
            string[] _ChooseText = ChooseText[i].Split('&');
            Atext[i] = _ChooseText[0];
        }
        A.text = Atext[1];
        B.text = Atext[2];
        C.text = Atext[3];
    }
    //清空选项
    public void ClearChooseText()
    {
        // Null rather than empty, which matches the null test in the choosers.
        A.text = null;
        B.text = null;
        C.text = null;
    }
    //呼唤返回菜单面板
    public void Back()
    {
        // Pauses both audio sources and freezes scaled time, which also halts any typing coroutine
        // at its next WaitForSeconds; nothing in this method undoes any of it.
        Music.Pause();
        TypeAudio.Pause();
        BackPanel.SetActive(true);
        Time.timeScale = 0;
    }

    /// <summary>
    /// The guard rejects a press while typing, on an empty slot, or on a slot holding a single
    /// space. CheckFX runs before LoadPlotText, so the PlotNum change and any rewrite of the arrays
    /// take effect on the point being loaded.
    /// </summary>
    public void Achoose()
    {
        if (canchoose && A.text != null && A.text != " ")
        {
            // NowPlotinfo[1] is option A's entry. A label is left null when its entry is missing,
            // so the guard above also keeps this index inside NowPlotinfo.
            CheckFX(NowPlotinfo[1]);
            SoundFXManager.GetSoundFXManager.PlayeBtnFX();
            LoadPlotText(PlotType.A, PlotNum);
        }
    }
    public void Bchoose()
    {
        if (canchoose && B.text != null && B.text != " ")
        {
            // If the point has fewer than two options, B.text is null and this line never runs,
            // since index 2 would be out of range.
            CheckFX(NowPlotinfo[2]);
            SoundFXManager.GetSoundFXManager.PlayeBtnFX();
            LoadPlotText(PlotType.B, PlotNum);
        }
    }
    public void Cchoose()
    {
        if (canchoose && C.text != null && C.text != " ")
        {
            // Likewise, a null C label keeps this read of index 3 from running on a point with
            // fewer than three options.
            CheckFX(NowPlotinfo[3]);
            SoundFXManager.GetSoundFXManager.PlayeBtnFX();
            LoadPlotText(PlotType.C, PlotNum);
        }
    }
    /// <summary>
    /// False from the start of each typing loop until its last character is shown; the choosers in
    /// this class rely on canchoose instead.
    /// </summary>
    public bool IsTypeDown;
    /// <summary>
    /// Activated by every die and end code; this class never deactivates it.
    /// </summary>
    public GameObject EndPanle;
    /// <summary>
    /// Cleared and retyped by UpdateDieInfo each time an ending runs.
    /// </summary>
    public TextMeshProUGUI DieInfo;
}
