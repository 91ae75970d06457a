// Does the engine's part for scene "Level1": builds the level from the scripts, with their fields set as the
// scene would set them, and runs the frame loop.
public class Level
{
    /// <summary>
    /// The player built at the start. Status does not use this field: it finds whichever active,
    /// living object is tagged Player.
    /// </summary>
    public UnityEngine.GameObject player;

    public UnityEngine.GameObject camera;

    public UnityEngine.GameObject shot;

    public UnityEngine.GameObject coin;

    public UnityEngine.GameObject skeleton;

    public UnityEngine.GameObject spider;

    public UnityEngine.GameObject button;

    public UnityEngine.GameObject wall;

    public UnityEngine.GameObject exit;

    public UnityEngine.GameObject canvasPressF;

    public UnityEngine.GameObject canvasRespawn;

    public UnityEngine.GameObject canvasPause;

    public UnityEngine.GameObject canvasHelp;

    public PauseMenu pauseMenu;

    public ScreenSize options;

    public Click click;

    /// <summary>
    /// This holds scaled frame time that has not yet been spent on physics steps. Step carries it
    /// from frame to frame and always leaves it below fixedDeltaTime.
    /// </summary>
    private float physicsTime;

    /// <summary>
    /// These objects have already been sent Start. Lookups skip inactive and destroyed objects, so
    /// an object gets Start in the first Step that finds it active, such as a respawned player.
    /// </summary>
    private System.Collections.Generic.HashSet<UnityEngine.GameObject> started = new System.Collections.Generic.HashSet<UnityEngine.GameObject>();

    public Level()
    {
        // The engine's state is static, so what an earlier level left behind goes first.
        foreach (UnityEngine.GameObject old in UnityEngine.Object.FindObjectsOfType<UnityEngine.GameObject>())
        {
            // Destroy only flags the object. It stays in the engine's list, but every lookup drops
            // it, so it takes no messages or physics from this level.
            UnityEngine.Object.Destroy(old);
        }
        // SetHeldKeys keeps the previous set to decide key-down and key-up. Clearing it here makes
        // every key held in the first Step count as newly pressed.
        UnityEngine.Input.SetHeldKeys(new UnityEngine.KeyCode[0]);
        // With timeScale 1, a frame's deltaTime is 0.02 × 1 = 0.02 s, which equals fixedDeltaTime,
        // so each frame runs exactly one physics step. At timeScale 0 no step runs.
        UnityEngine.Time.timeScale = 1f;
        UnityEngine.Time.unscaledDeltaTime = 0.02f;
        // A scene's position in this list is its build index, so LoadScene("Level1") finds index 1
        // and makes Level1 the active scene that Status prints.
        UnityEngine.SceneManagement.SceneManager.scenesInBuild = new string[] { "MenuScene", "Level1", "Level2" };
        UnityEngine.SceneManagement.SceneManager.LoadScene("Level1");

        // The ground is thick and the kill zone and wall tall, so that neither a fall nor the highest jump
        // gets through or over them.
        Box(Make("Ground", 40f, -5f, "Ground"), 94f, 10f, false);
        // Box returns the collider, and .gameObject leads back to the object that takes the
        // script. The zone spans x -5 to -3 and is a trigger, so it never pushes the player and
        // only sends OnTriggerEnter2D.
        Box(Make("KillZone", -4f, 0f), 2f, 200f, true).gameObject.AddComponent<KillZone>();

        // A clip here carries only a name, which AudioSource.Play prints.
        UnityEngine.AudioClip[] steps = new UnityEngine.AudioClip[] { new UnityEngine.AudioClip { name = "step1" }, new UnityEngine.AudioClip { name = "step2" } };
        this.player = Player(steps);
        // A second player, made the same way, serves as the respawn prefab. Because it is
        // inactive, it gets no Start, messages or physics, and the Player tag lookup never finds
        // it.
        UnityEngine.GameObject prefab = Player(steps);
        prefab.SetActive(false);

        this.shot = Make("Shot", 2f, 2f);
        PlugShotSpeed plug = this.shot.AddComponent<PlugShotSpeed>();
        // With gravity scale 0 and no box, Simulate moves the shot only by its own velocity. It
        // never pushes the shot out of anything and reports no contacts for it.
        plug.rb = Body(this.shot, 0f);
        plug.maxHeight = 5f;

        this.coin = Make("Coin", 4f, 0.5f);
        this.coin.AddComponent<CoinScript>().ct = this.coin.transform;

        this.skeleton = Make("Skeleton", 6f, 0.5f, "enemy");
        // The skeleton's box is a trigger, so Simulate never pushes it out. It sends
        // OnTriggerEnter2D once each time an overlap begins, and nothing while the overlap lasts.
        Box(this.skeleton, 1f, 1f, true);
        SkeletonWalk walk = this.skeleton.AddComponent<SkeletonWalk>();
        walk.rbp = Body(this.skeleton, 0f);
        walk.skeletonTransf = this.skeleton.transform;
        // sr is private, so it is set by reflection.
        Set(walk, "sr", this.skeleton.AddComponent<UnityEngine.SpriteRenderer>());

        // The spider's leftward ray reaches the player while it passes through the player's height.
        this.spider = Make("Spider", 14f, 0.3f);
        WalkAndAttackSpider spiderWalk = this.spider.AddComponent<WalkAndAttackSpider>();
        spiderWalk.rbp = Body(this.spider, 0f);
        spiderWalk.animator = this.spider.AddComponent<UnityEngine.Animator>();
        spiderWalk.spiderTransf = this.spider.transform;

        this.canvasPressF = Canvas("CanvasPressF", false);
        this.wall = Make("WallOfBlockExit", 19f, 0f);
        // The wall spans x 18.5 to 19.5 and has no body, so Simulate treats it as static and
        // pushes the player back. Once the wall object is inactive, its box drops out of every
        // lookup and stops blocking.
        Box(this.wall, 1f, 200f, false);
        this.button = Make("Button", 17f, 0.5f);
        PressButton press = this.button.AddComponent<PressButton>();
        press.WallOfBlockExit = this.wall;
        press.CanvasPressF = this.canvasPressF;
        press.butT = this.button.transform;
        press.animator = this.button.AddComponent<UnityEngine.Animator>();

        this.exit = Make("Exit", 21f, 0.5f);
        // The exit trigger spans x 20.5 to 21.5, beyond the wall.
        Box(this.exit, 1f, 1f, true).gameObject.AddComponent<NextScene>();

        this.camera = Make("Main Camera", 0f, 1f);
        // Make places an object by a Vector2, which gives z 0, so the camera's z of -10 has to be
        // set afterwards.
        this.camera.transform.position = new UnityEngine.Vector3(0f, 1f, -10f);
        this.camera.AddComponent<WatchCamera>().player = this.player.transform;

        this.canvasRespawn = Canvas("CanvasRespawn", false);
        RespawnPlayer respawn = Make("Respawn", 0f, 0f).AddComponent<RespawnPlayer>();
        respawn.canvasResp = this.canvasRespawn;
        respawn.playerPrefab = prefab;
        // This is the same point as the player's start in Player().
        respawn.respX = 0f;
        respawn.respY = 0.51f;

        this.canvasPause = Canvas("CanvasPause", false);
        this.pauseMenu = Make("PauseMenu", 0f, 0f).AddComponent<PauseMenu>();
        this.pauseMenu.pauseGameMenu = this.canvasPause;

        // The help hides once the player walks or jumps.
        this.canvasHelp = Canvas("CanvasHelp", true);
        DisableOneCanvas help = Make("Help", 0f, 0f).AddComponent<DisableOneCanvas>();
        help.canvas = this.canvasHelp;
        help.keyCodes = new UnityEngine.KeyCode[] { UnityEngine.KeyCode.A, UnityEngine.KeyCode.D, UnityEngine.KeyCode.Space };

        UnityEngine.GameObject optionsObject = Make("Options", 0f, 0f);
        this.options = optionsObject.AddComponent<ScreenSize>();
        // The dropdown shares the options object. Program writes its value before calling
        // SetResolution.
        this.options.Dropdown = optionsObject.AddComponent<UnityEngine.UI.Dropdown>();

        UnityEngine.GameObject clickObject = Make("ClickButton", 0f, 0f);
        clickObject.AddComponent<UnityEngine.AudioSource>().clip = new UnityEngine.AudioClip { name = "click" };
        this.click = clickObject.AddComponent<Click>();
    }

    /// <summary>
    /// SendMessage reaches scripts in the order they were added. So each Start, FixedUpdate and
    /// Update goes to PlayerMovement first, then PlayerVariableHeight, FootstepSounds and
    /// CharAndFight, and these share one Rigidbody2D and one Animator.
    /// </summary>
    private static UnityEngine.GameObject Player(UnityEngine.AudioClip[] steps)
    {
        // With a 1-tall box centred at y 0.51, the bottom edge is at 0.01, one
        // defaultContactOffset above the ground's top at y 0. That is where Simulate leaves a
        // resting body after pushing it out, and the contact test already counts this as touching.
        UnityEngine.GameObject player = Make("Player", 0f, 0.51f, "Player");
        // Gravity scale 1 makes each physics step add 9.81 × 0.02 ≈ 0.196 units/s of downward
        // speed.
        UnityEngine.Rigidbody2D rb = Body(player, 1f);
        UnityEngine.BoxCollider2D box = Box(player, 1f, 1f, false);
        UnityEngine.Animator animator = player.AddComponent<UnityEngine.Animator>();
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.sp = player.AddComponent<UnityEngine.SpriteRenderer>();
        movement.rb = rb;
        movement.movementSpeed = 5f;
        movement.animator = animator;
        PlayerVariableHeight jump = player.AddComponent<PlayerVariableHeight>();
        jump.rb = rb;
        jump.animator = animator;
        Set(jump, "myCollider", box);
        FootstepSounds footsteps = player.AddComponent<FootstepSounds>();
        footsteps.rb = rb;
        footsteps.animator = animator;
        Set(footsteps, "footstepSounds", steps);
        Set(footsteps, "audioSource", player.AddComponent<UnityEngine.AudioSource>());
        player.AddComponent<CharAndFight>();
        return player;
    }

    /// <summary>
    /// The tag defaults to Untagged, and the Vector2 position becomes a Vector3 with z 0.
    /// </summary>
    private static UnityEngine.GameObject Make(string name, float x, float y, string tag = "Untagged")
    {
        UnityEngine.GameObject gameObject = new UnityEngine.GameObject(name);
        gameObject.tag = tag;
        gameObject.transform.position = new UnityEngine.Vector2(x, y);
        return gameObject;
    }

    /// <summary>
    /// Step skips an inactive canvas, so it gets no messages until it is shown. Its activeSelf is
    /// what Status reports.
    /// </summary>
    private static UnityEngine.GameObject Canvas(string name, bool shown)
    {
        UnityEngine.GameObject canvas = Make(name, 0f, 0f);
        canvas.SetActive(shown);
        return canvas;
    }

    /// <summary>
    /// The box is centred on the object's position: a 1×1 box at y 0.5 spans y 0 to 1.
    /// </summary>
    private static UnityEngine.BoxCollider2D Box(UnityEngine.GameObject gameObject, float width, float height, bool trigger)
    {
        UnityEngine.BoxCollider2D box = gameObject.AddComponent<UnityEngine.BoxCollider2D>();
        box.size = new UnityEngine.Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    private static UnityEngine.Rigidbody2D Body(UnityEngine.GameObject gameObject, float gravityScale)
    {
        UnityEngine.Rigidbody2D body = gameObject.AddComponent<UnityEngine.Rigidbody2D>();
        body.gravityScale = gravityScale;
        return body;
    }

    // Sets a private [SerializeField] field, as the scene does.
    private static void Set(object script, string field, object value)
    {
        // GetField with these flags finds private fields of the script's own type only. For a name
        // it does not find, it gives null and the call throws.
        script.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(script, value);
    }

    private void Send(string message)
    {
        // The object list is taken once. An object made while the messages run waits for the next
        // call, and one destroyed partway gets nothing more, because SendMessage returns early for
        // it.
        foreach (UnityEngine.GameObject gameObject in UnityEngine.Object.FindObjectsOfType<UnityEngine.GameObject>())
        {
            gameObject.SendMessage(message);
        }
    }

    // One frame of 0.02 s with these keys held, in the engine's order.
    public void Step(params UnityEngine.KeyCode[] keys)
    {
        // The keys are set first so that Start, FixedUpdate and Update all see this frame's
        // presses. A key also held in the previous Step does not count as down again.
        UnityEngine.Input.SetHeldKeys(keys);
        foreach (UnityEngine.GameObject gameObject in UnityEngine.Object.FindObjectsOfType<UnityEngine.GameObject>())
        {
            // HashSet.Add returns false for an object already started, so Start is sent only once
            // per object.
            if (this.started.Add(gameObject))
            {
                gameObject.SendMessage("Start");
            }
        }
        // Physics steps run as the frames' time adds up, as in the engine, so a short frame may have none.
        this.physicsTime += UnityEngine.Time.deltaTime;
        UnityEngine.Time.inFixedTimeStep = true;
        // At timeScale 0.5, physicsTime grows by 0.01 a frame, so a step runs every second frame.
        // While inFixedTimeStep is true, FixedUpdate still reads deltaTime as 0.02.
        while (this.physicsTime >= UnityEngine.Time.fixedDeltaTime)
        {
            this.physicsTime -= UnityEngine.Time.fixedDeltaTime;
            this.Send("FixedUpdate");
            UnityEngine.Physics2D.Simulate(UnityEngine.Time.fixedDeltaTime);
        }
        // This is cleared before Update so that Update and the animators get the frame's scaled
        // time.
        UnityEngine.Time.inFixedTimeStep = false;
        this.Send("Update");
        // Animators advance after Update, so a state that Update plays already gains this frame's
        // time. Disabled animators and those on inactive objects stay where they are.
        foreach (UnityEngine.Animator animator in UnityEngine.Object.FindObjectsOfType<UnityEngine.Animator>())
        {
            if (animator.enabled)
            {
                animator.Update(UnityEngine.Time.deltaTime);
            }
        }
    }

    /// <summary>
    /// The same keys are held for every frame, so GetKeyDown is true only in the first of them. A
    /// count of 0 or less runs nothing and leaves the held keys as they were.
    /// </summary>
    public void Step(int frames, params UnityEngine.KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++)
        {
            this.Step(keys);
        }
    }

    public string Status()
    {
        // The player is found by tag on each call, so Status follows a respawned copy (Instantiate
        // copies the tag). It prints "no player" while none is active.
        UnityEngine.GameObject player = UnityEngine.GameObject.FindGameObjectWithTag("Player");
        string status = "no player";
        if (player)
        {
            UnityEngine.Animator animator = player.GetComponent<UnityEngine.Animator>();
            status = string.Format("player {0} v {1} flipX {2} Speed {3} Jumping {4}", (UnityEngine.Vector2)player.transform.position, player.GetComponent<UnityEngine.Rigidbody2D>().velocity, player.GetComponent<UnityEngine.SpriteRenderer>().flipX, animator.GetFloat("Speed"), animator.GetBool("Jumping"));
        }
        UnityEngine.Animator spiderAnimator = this.spider.GetComponent<UnityEngine.Animator>();
        // The coin shows false once it is destroyed. The spider counts as attacking only while its
        // animator is enabled and in the SpiderAttach state.
        return status + string.Format(
            " | camera {0} | skeleton x {1:F2} flipX {2} | spider y {3:F2} attack {4} | coin {5} | wall {6} | canvas pressF {7} respawn {8} pause {9} help {10} | timeScale {11} | cursor {12} | scene {13} | screen {14}x{15} full {16} | shot y {17:F2}",
            (UnityEngine.Vector2)this.camera.transform.position,
            this.skeleton.transform.position.x,
            this.skeleton.GetComponent<UnityEngine.SpriteRenderer>().flipX,
            this.spider.transform.position.y,
            spiderAnimator.enabled && spiderAnimator.GetCurrentAnimatorStateInfo(0).IsName("SpiderAttach"),
            (bool)this.coin,
            this.wall.activeSelf,
            this.canvasPressF.activeSelf,
            this.canvasRespawn.activeSelf,
            this.canvasPause.activeSelf,
            this.canvasHelp.activeSelf,
            UnityEngine.Time.timeScale,
            UnityEngine.Cursor.visible,
            UnityEngine.SceneManagement.SceneManager.GetActiveScene().name,
            UnityEngine.Screen.width,
            UnityEngine.Screen.height,
            UnityEngine.Screen.fullScreen,
            this.shot.transform.position.y);
    }
}
