/*
 * Runs a step-by-step tutorial by showing overlay objects from Tutorials and moving the matching
 * buttons and labels above or below them through NGUI widget depths. Awake reads the saved step
 * from PlayerPrefs and rolls mid-group values back to a group's first step. Update then compares
 * the shared static TutorialIndex with lastSetupIndex and runs each step's setup once, on the
 * first frame its scene conditions hold. Nothing in this class increments TutorialIndex, so a new
 * step starts only when other code writes a new value to it. The depth helpers add one offset to a
 * whole widget hierarchy, so the children keep their order.
 */
using UnityEngine;

public class TutorialManager2 : MonoBehaviour
{
    /// <summary>
    /// Overlays indexed by step. A step normally hides the previous entry and shows its own, so the
    /// array needs an entry for each step that is used.
    /// </summary>
    public GameObject[] Tutorials;
    /// <summary>
    /// Static, so every instance and any other script share one value. Update treats each new value
    /// as the next step to set up.
    /// </summary>
    public static int TutorialIndex;//新手教程进度

    public GameObject SelectMode;//选择模式
    public GameObject SelectLevelBox; //选择关卡半透明背景块
    public GameObject SelectLevel;//选择关卡按钮
    public GameObject GameStart;//开始游戏按钮
    public GameObject GameBegin;//游戏开始时遮罩
    public GameObject ChangeGun;//换枪按钮
    public GameObject SlightBtn;//开镜按钮

    public GameObject FireBtn;//开火按钮
    public GameObject BloodBtn;//加血按钮
    public GameObject GrenadeBtn;//手雷按钮
    public GameObject ReloadBtn;//装弹按钮
    public UISprite BackGround;//生命条背景
    public UISprite ForeGround;//生命条前景
    public UILabel BloodValue;//生命值

    /// <summary>
    /// Index of the last step whose setup has run. The value -1 lets step 0 run on its first
    /// qualifying frame. Without this field every setup branch would repeat each frame.
    /// </summary>
    int lastSetupIndex = -1;

    void Awake()
    {
        // Resume from the stored step, or 0 if the key was never written. Values inside a group
        // map back to the group's start: 9 to 12 become 9, 4 becomes 3, 6 and 7 become 5, and 14
        // and 15 become 13.
        TutorialIndex = PlayerPrefs.GetInt("TUTORIAL", 0);
        if (TutorialIndex == 10 || TutorialIndex == 9 || TutorialIndex == 11 || TutorialIndex == 12)
        {
            TutorialIndex = 9;
        }

        if (TutorialIndex == 4)
        {
            TutorialIndex = 3;
            Data.descCount = 0;//可以重新打开一次教程
        }

        if (TutorialIndex == 6 || TutorialIndex == 7)
        {
            TutorialIndex = 5;
        }

        // This test runs before 14 and 15 are mapped to 13, so it applies only to a stored 13. On
        // level 2 it hides overlay 12 and drops the fire button to depth 3 before the first frame.
        if (TutorialIndex == 13 && UIMenuBase.CurrentSelectLevel == 2)
        {
            Tutorials[12].SetActive(false);
            FireBtn.GetComponent<UISprite>().depth = 3;
        }
        if (TutorialIndex == 14 || TutorialIndex == 15)
        {
            TutorialIndex = 13;
        }
    }

    void Start()
    {
    }

    void Update()
    {
        // On level 1 in normal mode with the in-game UI up, life is pinned to 60 every frame while
        // the step is 8 or less. The label then reads 60/100 and the slider 0.6, which also keeps
        // step 8's CurLifeValue < 100 test true.
        if (TutorialIndex <= 8 && GameBegin.activeSelf == false && !UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf && UIMenuBase.CurrentSelectLevel == 1 && Data.MoShi == Data.mode.普通)
        {
            Player.CurLifeValue = 60;
            BloodValue.text = 60 + "/" + 100;
            UIGameIn.instance.BloodSlider.value = 0.6f;
        }
        // Each branch writes lastSetupIndex first, so its setup runs once. A branch whose
        // conditions fail leaves the field unchanged, so the same step is retried on the next
        // frame. Indices at or beyond Tutorials.Length skip all setup.
        if (TutorialIndex < Tutorials.Length && lastSetupIndex != TutorialIndex)
        {

            if (Data.MoShi == Data.mode.普通)
            {
                if (TutorialIndex == 0 && Data.descCount < 1 && UIMapSelect._instance.MapUI.activeSelf)
                {
                    lastSetupIndex = TutorialIndex;
                    Depth_up50(SelectMode);

                    Tutorials[TutorialIndex].SetActive(true);
                }
                else if (TutorialIndex == 1 && SelectLevel.activeInHierarchy)
                {
                    lastSetupIndex = TutorialIndex;

                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Depth_up50(SelectLevel);

                    Tutorials[TutorialIndex].SetActive(true);
                }
                else if (TutorialIndex == 2 && GameStart.activeInHierarchy && SelectLevel.activeInHierarchy)
                {
                    lastSetupIndex = TutorialIndex;

                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);

                    // Step 2 sets fixed depths rather than offsets. The selection backdrop and the
                    // level number go to 54, above the level and start buttons at 53.
                    SelectLevelBox.GetComponent<UISprite>().depth = 54;
                    SelectLevel.GetComponent<UISprite>().depth = 53;
                    SelectLevel.transform.FindChild("Num").GetComponent<UILabel>().depth = 54;

                    GameStart.GetComponent<UISprite>().depth = 53;
                    GameStart.transform.FindChild("label").GetComponent<UILabel>().depth = 54;
                }
                else if (TutorialIndex == 3 && GameBegin.activeSelf == true)
                {//当游戏开始时
                    lastSetupIndex = TutorialIndex;

                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);

                    Debug.Log("   sd: " + GameBegin.name);
                    Depth_up50(GameBegin);
                }
                else if (TutorialIndex == 4 && GameBegin.activeSelf == false)
                {//稍微瞄准一下
                    lastSetupIndex = TutorialIndex;

                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);
                }
                else if (TutorialIndex == 5 && UIGameIn.instance.GameInUI.activeSelf == true && GameBegin.activeSelf == false && UIGameIn.instance.SimpleTutorial.activeSelf)
                {
                    // Step 5 only shows its own overlay and leaves step 4's overlay as it is.
                    lastSetupIndex = TutorialIndex;

                    Tutorials[TutorialIndex].SetActive(true);
                }
                else if (TutorialIndex == 6 && UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf && Data.ShiYongQiang != 9 && Data.ShiYongQiang != 10)
                {
                    // Steps 6, 7 and 9 need Data.ShiYongQiang to be neither 9 nor 10. Steps 10 to
                    // 12 need one of those two values, so that value decides which steps can
                    // proceed.
                    lastSetupIndex = TutorialIndex;

                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);

                    //开火按钮 可见
                    Depth_up(FireBtn, 50);
                }
                else if (TutorialIndex == 7 && GameBegin.activeSelf == false && UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf && Data.ShiYongQiang != 9 && Data.ShiYongQiang != 10)
                {
                    // Step 7 reverses step 6: the fire button returns to 11 and is disabled. The
                    // reload button is raised and enabled, and life is set to 60.
                    lastSetupIndex = TutorialIndex;
                    //开火按钮不可见
                    FireBtn.GetComponent<UISprite>().depth = 11;
                    FireBtn.GetComponent<UIButton>().isEnabled = false;

                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);

                    //装弹按钮 可见
                    Depth_up50(ReloadBtn);

                    Player.CurLifeValue = 60;//设置生命值
                    ReloadBtn.GetComponent<UIButton>().isEnabled = true;

                }
                else if ((TutorialIndex == 8) && Player.CurLifeValue < 100 && GameBegin.activeSelf == false && UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf && UIMenuBase.CurrentSelectLevel == 1)
                {
                    lastSetupIndex = TutorialIndex;

                    //装弹按钮不可开
                    Depth_up(ReloadBtn, 15);

                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);

                    Depth_up50(BloodBtn);

                    BackGround.depth = 53;
                    ForeGround.depth = 53;
                    BloodValue.depth = 53;

                }
                else if (TutorialIndex == 9 && GameBegin.activeSelf == false && UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf && Data.ShiYongQiang != 9 && Data.ShiYongQiang != 10 && UIMenuBase.CurrentSelectLevel == 1)
                {
                    // Step 9 undoes step 8 with fixed depths: the life bar goes back to 1, 5 and
                    // 2, reload to 9, and the heal button to 11 with its count at 10. The
                    // gun-change button is enabled and raised to 53.
                    lastSetupIndex = TutorialIndex;

                    BloodBtn.GetComponent<UIButton>().isEnabled = false;

                    BackGround.depth = 1;
                    ForeGround.depth = 5;
                    BloodValue.depth = 2;

                    ReloadBtn.GetComponent<UISprite>().depth = 9;
                    BloodBtn.GetComponent<UISprite>().depth = 11;

                    BloodBtn.transform.FindChild("MedicalCount").GetComponent<UILabel>().depth = 10;

                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);

                    ChangeGun.GetComponent<UIButton>().isEnabled = true;
                    ChangeGun.GetComponent<UISprite>().depth = 53;
                }
                else if (TutorialIndex == 10 && (Data.ShiYongQiang == 9 || Data.ShiYongQiang == 10))
                {
                    // Step 10 lowers and disables the gun-change button and its first child, then
                    // raises and enables the sight button at 54.
                    lastSetupIndex = TutorialIndex;

                    ChangeGun.GetComponent<UISprite>().depth = 11;
                    ChangeGun.transform.GetChild(0).GetComponent<UISprite>().depth = 11;

                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);

                    ChangeGun.GetComponent<UIButton>().isEnabled = false;


                    SlightBtn.GetComponent<UISprite>().depth = 54;
                    SlightBtn.GetComponent<UIButton>().isEnabled = true;
                }
                else if (TutorialIndex == 11 && (Data.ShiYongQiang == 9 || Data.ShiYongQiang == 10))
                {
                    // SlightBtn's depth is written twice in this frame, and only the final 53
                    // takes effect.
                    lastSetupIndex = TutorialIndex;

                    ChangeGun.GetComponent<UISprite>().depth = 10;

                    SlightBtn.GetComponent<UISprite>().depth = 11;

                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);

                    SlightBtn.GetComponent<UISprite>().depth = 53;
                }
                else if (TutorialIndex == 12 && (Data.ShiYongQiang == 9 || Data.ShiYongQiang == 10))
                {
                    lastSetupIndex = TutorialIndex;

                    SlightBtn.GetComponent<UISprite>().depth = 11;

                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);


                    FireBtn.GetComponent<UISprite>().depth = 54;
                    FireBtn.GetComponent<UIButton>().isEnabled = true;
                }
                //当关卡等于训练手雷
                else if (TutorialIndex == 13 && GameBegin.activeSelf == false && UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf && UIMenuBase.CurrentSelectLevel == 2)
                {
                    // Step 13 is set up here only on level 2. The grenade button and its count go
                    // to 54 and 55, above the fire button at 11.
                    lastSetupIndex = TutorialIndex;

                    FireBtn.GetComponent<UISprite>().depth = 11;

                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);
                    GrenadeBtn.GetComponent<UISprite>().depth = 54;
                    GrenadeBtn.transform.FindChild("GenageCount").GetComponent<UILabel>().depth = 55;
                    GrenadeBtn.GetComponent<UIButton>().isEnabled = true;
                }
                //炸一烟雾弹
                else if (TutorialIndex == 14 && GameBegin.activeSelf == false && UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf)
                {
                    // Step 14 disables the grenade button and drops its count to 10, while the
                    // button itself stays at 53.
                    lastSetupIndex = TutorialIndex;

                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);
                    GrenadeBtn.GetComponent<UIButton>().isEnabled = false;

                    GrenadeBtn.transform.FindChild("GenageCount").GetComponent<UILabel>().depth = 10;
                    GrenadeBtn.GetComponent<UISprite>().depth = 53;
                }
                else if (TutorialIndex == 15 && GameBegin.activeSelf == false && UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf)
                {//最后一轮
                    lastSetupIndex = TutorialIndex;
                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);

                    FireBtn.GetComponent<UISprite>().depth = 53;
                    FireBtn.GetComponent<UIButton>().isEnabled = true;

                    // Re-enables every UIButton under the fire button's parent, not only the ones
                    // the earlier steps disabled.
                    for (int i = 0; i < FireBtn.transform.parent.GetComponentsInChildren<UIButton>().Length; i++)
                    {
                        FireBtn.transform.parent.GetComponentsInChildren<UIButton>()[i].isEnabled = true;
                    }
                    ChangeGun.GetComponent<UIButton>().isEnabled = true;
                    GrenadeBtn.GetComponent<UIButton>().isEnabled = true;
                    GrenadeBtn.GetComponent<BoxCollider>().enabled = true;
                }

            }

            // At step 13, both levels hide overlay 12. Level 1 raises the fire button to 53; level 2
            // keeps it at 11, below the grenade step's overlay.
            if (TutorialIndex == 13 && UIMenuBase.CurrentSelectLevel == 1)
            {
                // On level 1 the step 13 branch above never matches, so lastSetupIndex stays
                // unchanged and this block repeats every frame while the step is 13.
                Tutorials[12].SetActive(false);
                FireBtn.GetComponent<UISprite>().depth = 53;
            }

            if (TutorialIndex == 13 && UIMenuBase.CurrentSelectLevel == 2)
            {
                Tutorials[12].SetActive(false);
                FireBtn.GetComponent<UISprite>().depth = 11;
            }
        }
        else if (TutorialIndex == 16)
        {
            // Reached only when Tutorials has at most 16 entries, since otherwise index 16 takes
            // the setup path. It hides overlay 15 every frame.
            Tutorials[TutorialIndex - 1].SetActive(false);
        }

        // Deactivating this object stops its Update, so the tutorial halts on game over or when
        // life reaches zero, at any step.
        if (UIGameOver._instance.GameOverUI.activeSelf)
        {
            gameObject.SetActive(false);
        }
        if (Player.CurLifeValue <= 0)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 将物体下的所有UI层级提升50
    /// </summary>
    void Depth_up50(GameObject a)
    {
        // ChaZhi is taken off the +50 offset so that a root sprite below 50 lands between 50 and
        // 60. For example, depth 20 becomes 70, is cut to 60 with ChaZhi 10, and every widget
        // gains 40. Depth 5 keeps the full 50 and ends at 55.
        int ChaZhi = 0;//差值
        int dep = 0;
        // A root with no UISprite, or one already at 50 or more, leaves ChaZhi at 0, so every
        // widget gains 50.
        if (a.GetComponent<UISprite>() != null)
        {
            dep = a.GetComponent<UISprite>().depth;
            if (dep < 50)
            {
                dep += 50;

                while (dep > 60)
                {
                    dep -= 10;
                    ChaZhi += 10;
                }
            }
        }
        // GetComponentsInChildren includes the root itself, and by default only active objects, so
        // inactive children keep their depths.
        foreach (Transform tras in a.GetComponentsInChildren<Transform>())
        {
            if (tras.GetComponent<UISprite>())
            {
                // A node with both a sprite and a label has only its sprite moved.
                tras.GetComponent<UISprite>().depth += 50 - ChaZhi;
            }
            else if (tras.GetComponent<UILabel>())
            {
                tras.GetComponent<UILabel>().depth += 50 - ChaZhi;
            }
            Debug.Log(tras.name);
        }
    }

    void Depth_up(GameObject a, int d)
    {
        int ChaZhi = 0;//差值
        int dep = 0;
        if (a.GetComponent<UISprite>() != null)
        {
            dep = a.GetComponent<UISprite>().depth;

            // Works like Depth_up50 with target d. With d = 50, a root at 11 becomes 61, is cut to
            // 51, and every widget gains 40.
            if (dep < d)
            {
                dep += d;

                while (dep > d + 10)
                {
                    dep -= 10;
                    ChaZhi += 10;
                }


            }

            else if (dep > d + 10)
            {
                // A root already above d + 10 is only logged, and since ChaZhi stays 0 the full d
                // is still added. A root between d and d + 10 also gets the full d.
                Debug.LogError(a.name + ".Depth Too Big");
            }
        }
        else
        {
            // With no root sprite, the first child sprite decides the offset. If its depth is
            // positive, ChaZhi equals that depth, so the sprite lands exactly at d: depth 4 with d
            // = 15 gives an offset of 11.
            dep = a.GetComponentInChildren<UISprite>().depth;
            dep += d;
            if (dep > d)
            {
                ChaZhi = dep - d;
            }

        }
        foreach (Transform tras in a.GetComponentsInChildren<Transform>())
        {
            if (tras.GetComponent<UISprite>())
            {
                tras.GetComponent<UISprite>().depth += d - ChaZhi;
            }
            else if (tras.GetComponent<UILabel>())
            {
                tras.GetComponent<UILabel>().depth += d - ChaZhi;
            }
        }
    }
    void Depth_up40(GameObject e)
    {
        // Only the root sprite moves, and child widgets keep their depths. The root must carry a
        // UISprite.
        e.GetComponent<UISprite>().depth += 40;
    }

}
