/*
 * Builds the whole game scene from code once the engine loads Name: Register hands Build to
 * Engine.AddScene, and Build makes every object, component and reference the game scripts use.
 * Small helpers make objects, animators, labels, blank clips, effects and walking enemies. Build
 * makes the prefabs first, then the LevelManager with its screens and popups, the play screen, the
 * player and its buttons, the enemy spawners and the sound, store, offer, share and click objects.
 * Later steps take objects made earlier, such as the prefabs handed to the spawners.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's one scene in code, as the engine would load it. Blank placeholders stand for
/// the missing art and sound.
/// </summary>
public static class GameScene
{
    public const string Name = "Game";

    public static void Register()
    {
        Engine.AddScene(Name, Build);
    }

    /// <summary>
    /// Creates a named object under parent, or as a root when parent is null, then sets its own
    /// active flag; an object made inactive shows in Show's listing as inactive, with none of its
    /// children listed.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Adds an Animator with the clips in the order given; the Animator here plays the first clip
    /// on Start, so that clip is the default state. With no clips, as for the fade and the popups,
    /// a trigger only records its name.
    /// </summary>
    static Animator Animate(GameObject go, params AnimationClip[] clips)
    {
        Animator animator = go.AddComponent<Animator>();
        animator.clips.AddRange(clips);
        return animator;
    }

    /// <summary>
    /// Adds a Text on a new active child; Build uses it for plain labels and to fill Text fields by
    /// reflection.
    /// </summary>
    static Text Label(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    // Every AudioClip field gets a blank clip named after its sound.
    static void Clips(Component owner)
    {
        // GetFields returns public fields only; Replace strips every "Clip" in the name, e.g.
        // "HitEnemyClip" becomes "HitEnemy", the name of the SoundController method that plays it.
        foreach (FieldInfo f in owner.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            f.SetValue(owner, new AudioClip { name = f.Name.Replace("Clip", "") });
        }
    }

    /// <summary>
    /// The single half-second clip "Play" has one event at time 0 whose message is the sound name,
    /// so it goes out on the first animator Update after the clip starts. The four sound names
    /// Build passes are also SoundController method names.
    /// </summary>
    static GameObject Effect(string name, GameObject prefabs, string sound)
    {
        GameObject effect = Make(name, prefabs);
        effect.AddComponent<Effect>();
        Animate(effect, new AnimationClip("Play", 0.5f, new AnimationEvent(sound, 0)));
        return effect;
    }

    /// <summary>
    /// Idle comes first and so plays on Start; each other clip sends its end message once its clip
    /// time reaches its length, e.g. Damage sends OnDamageEnd after 0.3 seconds.
    /// </summary>
    static GameObject Walker(string name, GameObject prefabs, GameObject hit, GameObject death, GameObject bomb)
    {
        GameObject walker = Make(name, prefabs);
        Enemy2D enemy = walker.AddComponent<Enemy2D>();
        enemy.damagePrefab = hit;
        enemy.diePrefab = death;
        enemy.SpecialPrefab = bomb;
        walker.AddComponent<SpriteRenderer>();
        Animate(walker, new AnimationClip("Idle", 1f), new AnimationClip("Attack", 0.5f, new AnimationEvent("OnAttackEnd", 0.5f)),
            new AnimationClip("Damage", 0.3f, new AnimationEvent("OnDamageEnd", 0.3f)), new AnimationClip("Death", 1f, new AnimationEvent("OnDeath", 1f)));
        return walker;
    }

    static void Build()
    {
        // Prefabs, under an inactive root so that they never run themselves.
        GameObject prefabs = Make("Prefabs", null, false);
        // These four effects are shared: both walkers, the runner and the bomb all point at these
        // same objects.
        GameObject hit = Effect("HitEffect", prefabs, "HitEnemy");
        GameObject death = Effect("DeathEffect", prefabs, "EnemyDeath");
        GameObject bombBurst = Effect("BombEffect", prefabs, "ActiveBomb");
        GameObject playerBurst = Effect("PlayerBombEffect", prefabs, "ItemBomb");
        GameObject walker = Walker("WalkingEnemy", prefabs, hit, death, bombBurst);
        // Built just like the walker; only the name and the spawner that takes it differ.
        GameObject popper = Walker("PopingEnemy", prefabs, hit, death, bombBurst);
        GameObject runner = Make("RunningEnemy", prefabs);
        // The runner has no animator, and its ground effect is the player bomb burst.
        EnemeGround ground = runner.AddComponent<EnemeGround>();
        ground.EnemyGroundEffectPrefab = playerBurst;
        ground.diePrefab = death;
        runner.AddComponent<SpriteRenderer>();
        GameObject bomb = Make("Bomb", prefabs);
        FlyingEnemyBomb bombScript = bomb.AddComponent<FlyingEnemyBomb>();
        bombScript.BombEffectPrefabGround = bombBurst;
        bombScript.BombEffectPrefabPlayer = playerBurst;
        bomb.AddComponent<SpriteRenderer>();
        GameObject flyer = Make("FlyingEnemy", prefabs);
        // The flyer gets the bomb prefab, which carries one burst for the ground and one for the
        // player.
        flyer.AddComponent<FlyingEnemy>().bomb = bomb;
        flyer.AddComponent<SpriteRenderer>();
        Animate(flyer);

        // The fade, the screens and the popups.
        GameObject level = Make("LevelManager");
        // LevelManager's public fields receive the screens below; each is made inactive under
        // Canvas.
        LevelManager lm = level.AddComponent<LevelManager>();
        Animate(Make("Fade", level));
        GameObject canvas = Make("Canvas");
        lm.HomeScene = Make("HomeScene", canvas, false);
        lm.DailyRewardBtn = Make("DailyRewardBtn", lm.HomeScene).AddComponent<Button>();
        lm.TimeObj = Make("Time", lm.DailyRewardBtn.gameObject);
        lm.GiftObj = Make("Gift", lm.DailyRewardBtn.gameObject);
        lm.FreeRewardBtn = Make("FreeRewardBtn", lm.HomeScene).AddComponent<Button>();
        lm.FreeTimeObj = Make("FreeTime", lm.FreeRewardBtn.gameObject);
        lm.FreeGiftObj = Make("FreeGift", lm.FreeRewardBtn.gameObject);
        lm.FreeCountObj = Make("FreeCount", lm.FreeRewardBtn.gameObject);
        lm.ReadyScene = Make("ReadyScene", canvas, false);
        lm.ReadyText = Make("ReadyText", lm.ReadyScene);
        lm.GoText = Make("GoText", lm.ReadyScene);
        lm.SpinGameScene = Make("SpinGameScene", canvas, false);
        // The Animator is handed over directly, so SpinAnimation's Start finds it set and skips
        // its own lookup.
        lm.SpinGameScene.AddComponent<SpinAnimation>().StartAnimator = Animate(lm.SpinGameScene);
        lm.ExitPopup = Make("ExitPopup", canvas, false);
        lm.VideoAdsPopup = Make("VideoAdsPopup", canvas, false);
        lm.OptionPopup = Make("OptionPopup", canvas, false);
        lm.ShopPopup = Make("ShopPopup", canvas, false);
        GameObject booster = Make("BoosterPopup", lm.ShopPopup);
        BoosterPopup bp = booster.AddComponent<BoosterPopup>();
        // Each public Text field of BoosterPopup gets a label child named after the field, so a
        // new Text field is filled with no change here.
        foreach (FieldInfo f in typeof(BoosterPopup).GetFields().Where(f => f.FieldType == typeof(Text)))
        {
            f.SetValue(bp, Label(f.Name, booster));
        }
        bp.NoMoney = Make("NoMoney", booster, false);
        lm.SpecialShopPopup = Make("SpecialShopPopup", canvas, false);
        lm.GameOver = Make("GameOver", canvas, false);
        lm.NewBestScore = Make("NewBestScore", lm.GameOver, false);
        lm.NewBestScore.AddComponent<NewBestScoreAnimation>().StartAnimator = Animate(lm.NewBestScore);
        lm.NewBestDistance = Make("NewBestDistance", lm.GameOver, false);
        lm.NewBestDistance.AddComponent<NewBestDistanceAnimation>().StartAnimator = Animate(lm.NewBestDistance);
        lm.StartAnimation = Make("StartAnimation", canvas, false);
        lm.StartAnimation.AddComponent<StartAnimation>().StartAnimator = Animate(lm.StartAnimation);
        lm.myguide1 = Make("myguide1", canvas, false);
        lm.myguide2 = Make("myguide2", canvas, false);

        // The play screen.
        lm.MainScene = Make("1MainScene");
        GameObject coin = Make("Coin", lm.MainScene);
        coin.AddComponent<CoinEffect>();
        Label("Label", coin);
        GameObject combo = Make("Combo", lm.MainScene);
        combo.AddComponent<ComboEffect>();
        Label("Label", combo);
        GameObject damage = Make("Damage", lm.MainScene);
        damage.AddComponent<DamageEffect>();
        Make("Flash", damage).AddComponent<Image>();
        GameObject life = Make("Life", lm.MainScene);
        life.AddComponent<LifeEffect>();
        // Five hearts, as many as Player2D's starting life of 5.
        for (int i = 0; i < 5; i++)
        {
            Make("Heart" + i, life).AddComponent<Image>();
        }
        GameObject running = Make("MainGameAnimtion", lm.MainScene);
        running.AddComponent<MainGameAnimtion>().MaingameAnimator = Animate(running);
        Make("Led", lm.MainScene).AddComponent<LedRotate>();

        // The player.
        GameObject player = Make("Player");
        // Fire only aims at Enemy2D objects with an x greater than this -4.6.
        player.transform.position = new Vector3(-4.6f, 0, 0);
        player.AddComponent<Player2D>();
        for (int i = 1; i <= 3; i++)
        {
            Make("PlayerWeapon" + i, player).AddComponent<SpriteRenderer>();
        }
        Make("PlayerStart").AddComponent<SpriteRenderer>();
        GameObject explosion = Make("BombExplosion");
        explosion.AddComponent<BombExplosion>();
        Animate(explosion);
        // Each pair is a button name and the messageOn for its ClickMessage; Jump, Fire and
        // Special are names of Player2D methods.
        string[][] buttons = { new[] { "JumpButton", "Jump" }, new[] { "FireButton", "Fire" }, new[] { "BombButton", "Special" } };
        foreach (string[] b in buttons)
        {
            ClickMessage click = Make(b[0], lm.MainScene).AddComponent<ClickMessage>();
            click.target = player;
            click.messageOn = b[1];
            click.messageOff = string.Empty;
        }

        // The enemies: walkers at y 0, the flyers' spawner at y 6.
        lm.Enemy = Make("Enemy");
        GameObject normal = Make("EnemyNormalManager", lm.Enemy);
        normal.AddComponent<EnemyNormalManager>();
        for (int i = 1; i <= 3; i++)
        {
            Make("Spawner" + i, normal).AddComponent<Spawner>().actorPrefab = walker;
        }
        // The manager is made under Enemy and the spawner under the manager, in one expression
        // through AddComponent's gameObject.
        Make("SpawnerEnemyGround", Make("GroundEnemyManager", lm.Enemy).AddComponent<GroundEnemyManager>().gameObject)
            .AddComponent<SpawnerEnemyGround>().actorPrefab = runner;
        GameObject flyers = Make("SpawnerFlyingEnemy", Make("FlyingEnemyManager", lm.Enemy).AddComponent<FlyingEnemyManager>().gameObject);
        flyers.transform.position = new Vector3(0, 6, 0);
        flyers.AddComponent<SpawnerFlyingEnemy>().actorPrefab = flyer;
        Make("SpawnerPoping", Make("PopingLoopEnemyManager", lm.Enemy).AddComponent<PopingLoopEnemyManager>().gameObject)
            .AddComponent<SpawnerPoping>().actorPrefab = popper;

        // Sound, store, offers, share and ads.
        GameObject sound = Make("SoundController");
        sound.AddComponent<AudioSource>();
        // The AudioSource goes on first, so it is already there whenever SoundController's Awake
        // looks it up; Clips then fills the clip fields.
        Clips(sound.AddComponent<SoundController>());
        GameObject music = Make("MusicController");
        music.AddComponent<AudioSource>();
        Clips(music.AddComponent<MusicController>());
        Make("Purchaser").AddComponent<Purchaser>();
        GameObject thanks = Make("PurchaseCallbackAnimation");
        thanks.AddComponent<PurchaseCallbackAnimation>().StartAnimator = Animate(thanks);
        GameObject offers = Make("RemoteController");
        RemoteController remote = offers.AddComponent<RemoteController>();
        // As with the booster labels, each public GameObject field of RemoteController gets a
        // child object of its name.
        foreach (FieldInfo f in typeof(RemoteController).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            f.SetValue(remote, Make(f.Name, offers));
        }
        Make("ShareScreenShot").AddComponent<ShareScreenShot>();
        Make("MyButtonClick").AddComponent<MyButtonClick>();
    }
}
