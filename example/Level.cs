using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds in code, once, what a level's scene would hold, with the
/// game's components on its objects and their fields set (blank clips, sounds and models), then
/// activates it as a scene load does. The example and the tests both run the game through it.
/// </summary>
public class Level
{
    public GameObject enemy, gun, grenade, ground, box, farGangster, medical, hero;
    public EnemyAnimation enemyAnimation;
    public EnemySoundController enemySound;
    public GunAnimation gunAnimation;
    public Receiver enemyMessages, gunMessages, farMessages, medicalMessages;
    public TutorialManager2 tutorial;
    public GameObject[] overlays = new GameObject[16];
    public GameObject mapUI, gameInUI, simpleTutorial, gameOverUI, gameBegin;
    public GameObject selectMode, fireBtn, reloadBtn;
    public InvDatabase database;
    public InvEquipment equipment;
    public InvAttachmentPoint hand;
    public EquipItems equipItems;
    public EquipRandomItem randomItem;
    public UIItemStorage storage;
    public UIEquipmentSlot weaponSlot;
    public UIStorageSlot bagSlot;

    /// <summary>
    /// A new scene, with the game's shared state as a new run has it and the tutorial step saved.
    /// </summary>
    public static Level Build(int savedStep = 0)
    {
        PlayerLoop.Clear();
        PlayerPrefs.SetInt("TUTORIAL", savedStep);
        Player.isGameOver = false;
        Player.isPressedFire = false;
        Player.CurLifeValue = 100;
        Data.ShenyinKai = true;
        Data.DanHeShangXian = new int[12];
        for (int i = 0; i < 12; i++) Data.DanHeShangXian[i] = 30;
        Data.ShiYongQiang = 0;
        Data.descCount = 0;
        Data.MoShi = Data.mode.普通;
        EnemyManager.EnemyNumbers = 1;
        UIMenuBase.CurrentSelectLevel = 1;
        InvDatabase.list.Clear();
        UIItemSlot.heldItem = null;

        var l = new Level();
        var root = new GameObject("Level");
        root.SetActive(false);
        var prefabs = Make("Prefabs", root);
        prefabs.SetActive(false);

        l.enemy = Make("Enemy", root);
        l.enemy.tag = "Gangsters";
        l.enemy.transform.position = new Vector3(3, 0, 0);
        Clips(l.enemy.AddComponent<Animation>(), 1f, "idle", "run", "shoot", "stand_reload", "die");
        l.enemyAnimation = l.enemy.AddComponent<EnemyAnimation>();
        l.enemySound = l.enemy.AddComponent<EnemySoundController>();
        l.enemySound.Ak47Shoot = Sound("ak47_shoot", 0.3f);
        l.enemySound.Ak47clipin = Sound("ak47_clipin", 0.5f);
        l.enemySound.M4a1Shoot = Sound("m4a1_shoot", 0.3f);
        l.enemySound.M4a1clipout = Sound("m4a1_clipout", 0.5f);
        l.enemySound.M4a1clipin = Sound("m4a1_clipin", 0.5f);
        l.enemyMessages = l.enemy.AddComponent<Receiver>();

        var holder = Make("GunHolder", root);
        l.gunMessages = holder.AddComponent<Receiver>();
        l.gun = Make("Gun", holder);
        var gunClips = l.gun.AddComponent<Animation>();
        Clips(gunClips, 1f, "idle", "reload", "draw", "deploy", "shoot1", "shootfast", "shoot_empty", "pullpin", "throw", "start_reload", "insert");
        gunClips.clip = new AnimationClip { name = "idle", length = 1f };
        l.gunAnimation = l.gun.AddComponent<GunAnimation>();

        l.grenade = Make("Grenade", root);
        l.grenade.AddComponent<Grenade>().GrenadeEffectObj = Make("Explosion", prefabs);
        l.ground = Make("Ground", root);
        l.box = Make("box", root);
        l.farGangster = Make("FarGangster", root);
        l.farGangster.tag = "Gangsters";
        l.farGangster.transform.position = new Vector3(8, 0, 0);
        l.farMessages = l.farGangster.AddComponent<Receiver>();
        l.medical = Make("Medical", root);
        l.medical.tag = "Medical";
        l.medical.transform.position = new Vector3(0, 0, 4);
        l.medicalMessages = l.medical.AddComponent<Receiver>();

        var ui = Make("UI", root);
        var map = Make("MapSelect", ui);
        l.mapUI = Make("MapUI", map);
        map.AddComponent<UIMapSelect>().MapUI = l.mapUI;
        var over = Make("GameOver", ui);
        l.gameOverUI = Make("GameOverUI", over);
        l.gameOverUI.SetActive(false);
        over.AddComponent<UIGameOver>().GameOverUI = l.gameOverUI;
        var gameIn = Make("GameIn", ui).AddComponent<UIGameIn>();
        l.gameInUI = gameIn.GameInUI = Make("GameInUI", gameIn.gameObject);
        l.gameInUI.SetActive(false);
        l.simpleTutorial = gameIn.SimpleTutorial = Make("SimpleTutorial", gameIn.gameObject);
        l.simpleTutorial.SetActive(false);
        gameIn.BloodSlider = Make("BloodSlider", l.gameInUI).AddComponent<UISlider>();

        l.tutorial = Make("Tutorial", ui).AddComponent<TutorialManager2>();
        var t = l.tutorial;
        for (int i = 0; i < 16; i++)
        {
            l.overlays[i] = Make("Tutorial" + i, t.gameObject);
            l.overlays[i].SetActive(false);
        }
        t.Tutorials = l.overlays;
        l.selectMode = t.SelectMode = Widget("SelectMode", ui, 5);
        Label("label", l.selectMode, 6);
        t.SelectLevelBox = Widget("SelectLevelBox", ui, 1);
        t.SelectLevel = Widget("SelectLevel", ui, 3);
        Label("Num", t.SelectLevel, 4);
        t.GameStart = Widget("GameStart", ui, 3);
        Label("label", t.GameStart, 4);
        l.gameBegin = t.GameBegin = Widget("GameBegin", ui, 2);
        l.gameBegin.SetActive(false);
        var controls = Make("Controls", l.gameInUI);
        l.fireBtn = t.FireBtn = Widget("FireBtn", controls, 11);
        l.fireBtn.AddComponent<FireBtnEvent>();
        l.reloadBtn = t.ReloadBtn = Widget("ReloadBtn", controls, 9);
        t.BloodBtn = Widget("BloodBtn", controls, 11);
        Label("MedicalCount", t.BloodBtn, 10);
        t.GrenadeBtn = Widget("GrenadeBtn", controls, 10);
        t.GrenadeBtn.AddComponent<BoxCollider>();
        Label("GenageCount", t.GrenadeBtn, 10);
        t.ChangeGun = Widget("ChangeGun", controls, 10);
        Widget("Icon", t.ChangeGun, 10);
        t.SlightBtn = Widget("SlightBtn", controls, 10);
        t.BackGround = Widget("BackGround", l.gameInUI, 1).GetComponent<UISprite>();
        t.ForeGround = Widget("ForeGround", l.gameInUI, 5).GetComponent<UISprite>();
        t.BloodValue = Label("BloodValue", l.gameInUI, 2);

        l.database = Make("Database", root).AddComponent<InvDatabase>();
        l.database.items.Add(Item("Sword", InvBaseItem.Slot.Weapon, 1, 10, Make("SwordModel", prefabs)));
        l.database.items.Add(Item("Axe", InvBaseItem.Slot.Weapon, 5, 15, Make("AxeModel", prefabs)));
        l.database.items.Add(Item("Armor", InvBaseItem.Slot.Body, 3, 8, null));
        l.hero = Make("Hero", root);
        l.equipment = l.hero.AddComponent<InvEquipment>();
        l.hand = Make("Hand", l.hero).AddComponent<InvAttachmentPoint>();
        l.hand.slot = InvBaseItem.Slot.Weapon;
        l.equipItems = l.hero.AddComponent<EquipItems>();
        l.equipItems.itemIDs = new[] { 0, 7 };
        l.randomItem = Make("RandomItemButton", ui).AddComponent<EquipRandomItem>();
        l.randomItem.equipment = l.equipment;
        l.storage = Make("Bag", ui).AddComponent<UIItemStorage>();
        l.storage.Replace(0, new InvGameItem(1, l.database.items[1]));
        l.weaponSlot = Make("WeaponSlot", ui).AddComponent<UIEquipmentSlot>();
        l.weaponSlot.equipment = l.equipment;
        l.weaponSlot.slot = InvBaseItem.Slot.Weapon;
        l.weaponSlot.label = Label("label", l.weaponSlot.gameObject, 1);
        l.bagSlot = Make("BagSlot", ui).AddComponent<UIStorageSlot>();
        l.bagSlot.storage = l.storage;
        l.bagSlot.label = Label("label", l.bagSlot.gameObject, 1);

        root.SetActive(true);
        return l;
    }

    /// <summary>
    /// Closes the map and puts the in-game panels up, at the given tutorial step.
    /// </summary>
    public Level InGame(int step)
    {
        mapUI.SetActive(false);
        gameInUI.SetActive(true);
        simpleTutorial.SetActive(true);
        TutorialManager2.TutorialIndex = step;
        return this;
    }

    /// <summary>
    /// Runs frames of a tenth of a second for the given time.
    /// </summary>
    public static void Run(float seconds)
    {
        for (int i = 0; i < seconds * 10 - 0.5f; i++) PlayerLoop.Frame(0.1f);
    }

    /// <summary>
    /// A tap, as NGUI sends it to the object under the finger.
    /// </summary>
    public static void Tap(GameObject target)
    {
        target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
    }

    static GameObject Make(string name, GameObject parent)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    static GameObject Widget(string name, GameObject parent, int depth)
    {
        var go = Make(name, parent);
        go.AddComponent<UISprite>().depth = depth;
        go.AddComponent<UIButton>();
        return go;
    }

    static UILabel Label(string name, GameObject parent, int depth)
    {
        var label = Make(name, parent).AddComponent<UILabel>();
        label.depth = depth;
        return label;
    }

    static void Clips(Animation animation, float length, params string[] names)
    {
        foreach (var name in names) animation.AddClip(new AnimationClip { name = name, length = length }, name);
    }

    static AudioClip Sound(string name, float length) { return new AudioClip { name = name, length = length }; }

    static InvBaseItem Item(string name, InvBaseItem.Slot slot, int min, int max, GameObject model)
    {
        return new InvBaseItem { name = name, slot = slot, minItemLevel = min, maxItemLevel = max, attachment = model };
    }
}

/// <summary>
/// Stands for the game's scripts that answer the messages these scripts send.
/// </summary>
public class Receiver : MonoBehaviour
{
    public List<string> messages = new List<string>();

    void ReloadComplete() { messages.Add("ReloadComplete"); }
    void setShoot(bool value) { messages.Add("setShoot " + value); }
    void InsertshellSound() { messages.Add("InsertshellSound"); }
    void BoltpullSound() { messages.Add("BoltpullSound"); }
    void ApplyDamage(bool value) { messages.Add("ApplyDamage"); }
}
