// Each test plays a freshly built level through the example's frame step, as a player would. The engine's
// state is static, so the tests of this one class run one at a time.
public class LevelTests
{
    /// <summary>
    /// xUnit builds a new instance of this class for each test case, so each test gets its own
    /// Level and its own output writer.
    /// </summary>
    private Level level = new Level();

    /// <summary>
    /// Collects everything the game writes to the console, so tests can assert on log lines such as
    /// footsteps, collisions and click sounds.
    /// </summary>
    private System.IO.StringWriter output = new System.IO.StringWriter();

    /// <summary>
    /// Console output is redirected before any frame runs. Without this, the log assertions would
    /// find nothing in the writer.
    /// </summary>
    public LevelTests()
    {
        System.Console.SetOut(this.output);
    }

    /// <summary>
    /// Looks the player up by tag on every call rather than caching it, so a test that respawns the
    /// player reaches the new object.
    /// </summary>
    private UnityEngine.GameObject Player()
    {
        return UnityEngine.GameObject.FindGameObjectWithTag("Player");
    }

    private UnityEngine.Rigidbody2D Body()
    {
        return this.Player().GetComponent<UnityEngine.Rigidbody2D>();
    }

    [Xunit.Fact]
    public void WalkSetsVelocityAndFlipsTheSprite()
    {
        // Holding D for twenty frames must give an x velocity of 5, a Speed parameter of 1 and an
        // unflipped sprite.
        this.level.Step(20, UnityEngine.KeyCode.D);
        Xunit.Assert.Equal(5f, this.Body().velocity.x);
        Xunit.Assert.Equal(1f, this.Player().GetComponent<UnityEngine.Animator>().GetFloat("Speed"));
        Xunit.Assert.False(this.Player().GetComponent<UnityEngine.SpriteRenderer>().flipX);
        float x = this.Player().transform.position.x;
        // Five frames on the left arrow must flip the sprite and move the player left of the x
        // recorded after walking right.
        this.level.Step(5, UnityEngine.KeyCode.LeftArrow);
        Xunit.Assert.True(this.Player().GetComponent<UnityEngine.SpriteRenderer>().flipX);
        Xunit.Assert.True(this.Player().transform.position.x < x);
    }

    /// <summary>
    /// Holds Space for the given number of frames, then steps until the vertical velocity is no
    /// longer positive, plus one more frame. It returns the height at that point, after asserting a
    /// gravityScale of 20 there.
    /// </summary>
    private float JumpPeak(int frames)
    {
        this.level.Step(frames, UnityEngine.KeyCode.Space);
        while (this.Body().velocity.y > 0f)
        {
            this.level.Step();
        }
        this.level.Step();
        Xunit.Assert.Equal(20f, this.Body().gravityScale);
        return this.Player().transform.position.y;
    }

    [Xunit.Fact]
    public void LongerHoldJumpsHigher()
    {
        // Five frames pass before the first jump.
        this.level.Step(5);
        float shortJump = this.JumpPeak(3);
        // A hundred frames let the player land. The assertion pins the height to 0.51 within two
        // decimals, so the second jump starts from the same place as the first.
        this.level.Step(100);
        Xunit.Assert.Equal(0.51f, this.Player().transform.position.y, 2);
        // A 15-frame hold must peak more than one unit above the 3-frame hold.
        Xunit.Assert.True(this.JumpPeak(15) > shortJump + 1f);
    }

    [Xunit.Fact]
    public void JumpSeesAPressAndAReleaseOnFramesWithNoPhysicsStep()
    {
        // Frames of 0.01 s, so that only every second frame has a physics step.
        UnityEngine.Time.unscaledDeltaTime = 0.01f;
        // Ten frames at that rate pass before the press.
        this.level.Step(10);
        // Space is held for exactly one frame and released on the next, and upward velocity must
        // follow.
        this.level.Step(UnityEngine.KeyCode.Space);
        this.level.Step();
        Xunit.Assert.True(this.Body().velocity.y > 0f);
        // 101 is odd, so the later press and release fall on the other parity of frames from the
        // first press.
        this.level.Step(101);
        this.level.Step(3, UnityEngine.KeyCode.Space);
        this.level.Step(2);
        // The rise is sampled two frames after release. Two frames later it must have slowed.
        float rising = this.Body().velocity.y;
        this.level.Step(2);
        Xunit.Assert.True(this.Body().velocity.y < rising);
    }

    [Xunit.Fact]
    public void TheWallAtTheSideDoesNotGroundThePlayer()
    {
        // Two hundred frames on D leave the player pressed against the wall, and a three-frame
        // jump then starts.
        this.level.Step(200, UnityEngine.KeyCode.D);
        this.level.Step(3, UnityEngine.KeyCode.D, UnityEngine.KeyCode.Space);
        this.level.Step(2, UnityEngine.KeyCode.D);
        float rising = this.Body().velocity.y;
        // Pressing Space again while touching the wall must not add a new jump, so the velocity
        // two frames on is below the sample.
        this.level.Step(UnityEngine.KeyCode.D, UnityEngine.KeyCode.Space);
        this.level.Step(UnityEngine.KeyCode.D);
        Xunit.Assert.True(this.Body().velocity.y < rising);
    }

    [Xunit.Fact]
    public void WalkingPlaysFootstepsAndJumpingSetsTheAnimation()
    {
        // Thirty frames of walking must log at least one footstep.
        this.level.Step(30, UnityEngine.KeyCode.D);
        Xunit.Assert.Contains("Player plays step", this.output.ToString());
        this.level.Step(3, UnityEngine.KeyCode.Space);
        Xunit.Assert.True(this.Player().GetComponent<UnityEngine.Animator>().GetBool("Jumping"));
        // Sixty idle frames after the jump must clear the Jumping flag.
        this.level.Step(60);
        Xunit.Assert.False(this.Player().GetComponent<UnityEngine.Animator>().GetBool("Jumping"));
    }

    [Xunit.Fact]
    public void CameraEndsAheadOfThePlayer()
    {
        // After walking left and 150 idle frames, the camera must rest more than 1.5 units to the
        // player's left. The same walk to the right must end with it 1.5 units to the right.
        this.level.Step(20, UnityEngine.KeyCode.A);
        this.level.Step(150);
        Xunit.Assert.True(this.level.camera.transform.position.x < this.Player().transform.position.x - 1.5f);
        this.level.Step(40, UnityEngine.KeyCode.D);
        this.level.Step(150);
        Xunit.Assert.True(this.level.camera.transform.position.x > this.Player().transform.position.x + 1.5f);
    }

    [Xunit.Fact]
    public void TouchingTheSkeletonLogsIt()
    {
        // Eighty frames on D reach the skeleton. The log must hold "Skeleton" alone on a line.
        this.level.Step(80, UnityEngine.KeyCode.D);
        Xunit.Assert.Contains("Skeleton" + System.Environment.NewLine, this.output.ToString());
    }

    [Xunit.Theory]
    [Xunit.InlineData("enemy", true)]
    [Xunit.InlineData("Ground", false)]
    public void A3DCollisionLogsOnlyAnEnemy(string tag, bool logged)
    {
        // Retagging the skeleton selects the row. A 3D OnCollisionEnter sent straight to the
        // player must log the object with tag "enemy" and must not log it with "Ground".
        this.level.skeleton.tag = tag;
        this.Player().SendMessage("OnCollisionEnter", new UnityEngine.Collision { gameObject = this.level.skeleton });
        Xunit.Assert.Equal(logged, this.output.ToString().Contains("Skeleton (UnityEngine.GameObject)"));
    }

    [Xunit.Fact]
    public void SkeletonTurnsAfterStopDistance()
    {
        // Twenty frames put the skeleton right of 7.5 and unflipped. Twenty more must bring it
        // back left of 6.5 and flipped.
        this.level.Step(20);
        Xunit.Assert.True(this.level.skeleton.transform.position.x > 7.5f);
        Xunit.Assert.False(this.level.skeleton.GetComponent<UnityEngine.SpriteRenderer>().flipX);
        this.level.Step(20);
        Xunit.Assert.True(this.level.skeleton.transform.position.x < 6.5f);
        Xunit.Assert.True(this.level.skeleton.GetComponent<UnityEngine.SpriteRenderer>().flipX);
    }

    private bool SpiderAttacks()
    {
        // Counts as attacking only while the animator is enabled and layer 0 is in the state named
        // SpiderAttach. A disabled animator gives false whatever its state.
        UnityEngine.Animator animator = this.level.spider.GetComponent<UnityEngine.Animator>();
        return animator.enabled && animator.GetCurrentAnimatorStateInfo(0).IsName("SpiderAttach");
    }

    [Xunit.Fact]
    public void SpiderStopsForThePlayerInItsRayThenMovesOn()
    {
        // A hundred and ten frames on D bring the player into the spider's ray. The spider's
        // height is recorded there.
        this.level.Step(110, UnityEngine.KeyCode.D);
        float y = this.level.spider.transform.position.y;
        // Standing still for twenty frames, the spider must be attacking and must not have moved
        // vertically.
        this.level.Step(20);
        Xunit.Assert.True(this.SpiderAttacks());
        Xunit.Assert.Equal(y, this.level.spider.transform.position.y);
        // Walking on for a hundred frames must end the attack, and one further frame must change
        // the spider's height.
        this.level.Step(100, UnityEngine.KeyCode.D);
        Xunit.Assert.False(this.SpiderAttacks());
        this.level.Step();
        Xunit.Assert.NotEqual(y, this.level.spider.transform.position.y);
    }

    [Xunit.Fact]
    public void SpiderIgnoresAPlayerOnItsRight()
    {
        // Places the player at x 16, and forty frames must pass with no attack.
        this.Player().transform.position = new UnityEngine.Vector2(16f, 0.51f);
        this.level.Step(40);
        Xunit.Assert.False(this.SpiderAttacks());
    }

    [Xunit.Fact]
    public void ShotJumpsBackToItsStart()
    {
        // After fifty frames the shot is above 4.8. Three frames later it must be below 2.2, a
        // drop too large for gradual motion.
        this.level.Step(50);
        Xunit.Assert.True(this.level.shot.transform.position.y > 4.8f);
        this.level.Step(3);
        Xunit.Assert.True(this.level.shot.transform.position.y < 2.2f);
    }

    [Xunit.Theory]
    [Xunit.InlineData(2, 3f, -3f, 0f, 7f)]
    [Xunit.InlineData(3, 1f, 3f, 0f, 7f)]
    [Xunit.InlineData(4, 3f, 0f, -3f, 7f)]
    [Xunit.InlineData(5, 1f, 0f, 0f, 2f)]
    public void ShotMovesByChangeVectorAndJumpsBackPastMaxHeight(int changeVector, float maxHeight, float vx, float vy, float x)
    {
        // Each row sets changeVector, maxHeight and a vecX of 7, then runs one frame. Rows 2, 3
        // and 4 expect velocities (-3, 0), (3, 0) and (0, -3) with x left at 7. Row 5 expects zero
        // velocity and x at 2.
        PlugShotSpeed shot = this.level.shot.GetComponent<PlugShotSpeed>();
        shot.changeVector = changeVector;
        shot.maxHeight = maxHeight;
        shot.vecX = 7f;
        this.level.Step();
        Xunit.Assert.Equal(new UnityEngine.Vector2(vx, vy), shot.rb.velocity);
        Xunit.Assert.Equal(x, this.level.shot.transform.position.x);
    }

    [Xunit.Fact]
    public void CoinIsPickedUpByThePlayer()
    {
        // Unity's bool conversion makes a destroyed object false, so this checks that the coin was
        // destroyed. The log must also hold "Player" alone on a line.
        this.level.Step(80, UnityEngine.KeyCode.D);
        Xunit.Assert.False(this.level.coin);
        Xunit.Assert.Contains("Player" + System.Environment.NewLine, this.output.ToString());
    }

    [Xunit.Fact]
    public void CoinSeesThePlayerWithinItsReachOnItsRight()
    {
        // Moves the coin to x -2, left of the start. Eight frames on A and five idle frames must
        // then remove it.
        this.level.coin.transform.position = new UnityEngine.Vector3(-2f, 0.5f, 0f);
        this.level.Step(8, UnityEngine.KeyCode.A);
        this.level.Step(5);
        Xunit.Assert.False(this.level.coin);
    }

    [Xunit.Fact]
    public void PressingFRemovesTheWall()
    {
        // Two hundred frames on D must leave the player held by the wall short of x 18.5.
        this.level.Step(200, UnityEngine.KeyCode.D);
        Xunit.Assert.True(this.Player().transform.position.x < 18.5f);
        // Walking back left for thirty frames reaches the button and shows the F prompt.
        this.level.Step(30, UnityEngine.KeyCode.A);
        Xunit.Assert.True(this.level.canvasPressF.activeSelf);
        // After F, sixty frames on D must pass the wall's old place beyond x 19.5. The wall and
        // the prompt must both end inactive.
        this.level.Step(UnityEngine.KeyCode.F);
        this.level.Step(60, UnityEngine.KeyCode.D);
        Xunit.Assert.False(this.level.wall.activeSelf);
        Xunit.Assert.True(this.Player().transform.position.x > 19.5f);
        Xunit.Assert.False(this.level.canvasPressF.activeSelf);
    }

    [Xunit.Fact]
    public void ButtonWithLFalseLooksRight()
    {
        // Sets the non-public instance field l of the button's PressButton to false through
        // reflection, before any frame runs. The prompt must stay hidden at x 16 and appear at
        // 17.9.
        typeof(PressButton).GetField("l", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.level.button.GetComponent<PressButton>(), false);
        this.Player().transform.position = new UnityEngine.Vector2(16f, 0.51f);
        this.level.Step(2);
        Xunit.Assert.False(this.level.canvasPressF.activeSelf);
        this.Player().transform.position = new UnityEngine.Vector2(17.9f, 0.51f);
        this.level.Step(2);
        Xunit.Assert.True(this.level.canvasPressF.activeSelf);
    }

    [Xunit.Fact]
    public void KillZoneDestroysThePlayer()
    {
        // Forty frames on A walk into the kill zone, and the destroyed player compares false.
        this.level.Step(40, UnityEngine.KeyCode.A);
        Xunit.Assert.False(this.level.player);
    }

    [Xunit.Fact]
    public void RespawnBringsAPlayerThatWalks()
    {
        // After death, thirty frames must show the respawn canvas. The camera position is then
        // recorded for comparison.
        this.level.Step(40, UnityEngine.KeyCode.A);
        this.level.Step(30);
        Xunit.Assert.True(this.level.canvasRespawn.activeSelf);
        UnityEngine.Vector3 camera = this.level.camera.transform.position;
        // R respawns the player. Thirty frames on D must hide the canvas, carry the new player
        // past x 2 and move the camera.
        this.level.Step(UnityEngine.KeyCode.R);
        this.level.Step(30, UnityEngine.KeyCode.D);
        Xunit.Assert.False(this.level.canvasRespawn.activeSelf);
        Xunit.Assert.True(this.Player().transform.position.x > 2f);
        Xunit.Assert.NotEqual(camera, this.level.camera.transform.position);
    }

    [Xunit.Fact]
    public void RDoesNothingWhileAPlayerExists()
    {
        // With the player alive, pressing R must still leave exactly one PlayerMovement in the
        // scene.
        this.level.Step(60);
        this.level.Step(UnityEngine.KeyCode.R);
        Xunit.Assert.Single(UnityEngine.Object.FindObjectsOfType<PlayerMovement>());
    }

    [Xunit.Fact]
    public void ExitLoadsTheNextLevelAndPreviousLevelTheOneBefore()
    {
        // D, then F at the button, then more D carries the player through the exit, which must
        // load Level2. PreviousLevel is then called directly and must load Level1.
        this.level.Step(160, UnityEngine.KeyCode.D);
        this.level.Step(UnityEngine.KeyCode.F);
        this.level.Step(60, UnityEngine.KeyCode.D);
        Xunit.Assert.Equal("Level2", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        this.level.exit.GetComponent<NextScene>().PreviousLevel();
        Xunit.Assert.Equal("Level1", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Xunit.Fact]
    public void EscapePausesAndResumesAndTheMenuLoadsOrQuits()
    {
        this.level.Step();
        Xunit.Assert.False(UnityEngine.Cursor.visible);
        this.level.Step(UnityEngine.KeyCode.Escape);
        Xunit.Assert.True(this.level.canvasPause.activeSelf);
        Xunit.Assert.True(UnityEngine.Cursor.visible);
        // While paused, ten frames on D must leave x at exactly its starting 0.
        this.level.Step(10, UnityEngine.KeyCode.D);
        Xunit.Assert.Equal(0f, this.Player().transform.position.x);
        this.level.Step(UnityEngine.KeyCode.Escape);
        Xunit.Assert.Equal(1f, UnityEngine.Time.timeScale);
        this.level.Step(10, UnityEngine.KeyCode.D);
        Xunit.Assert.True(this.Player().transform.position.x > 0f);
        this.level.Step(UnityEngine.KeyCode.Escape);
        // LoadMenu is called while paused. It must restore a timeScale of 1 and load MenuScene.
        this.level.pauseMenu.LoadMenu();
        Xunit.Assert.Equal(1f, UnityEngine.Time.timeScale);
        Xunit.Assert.Equal("MenuScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        bool quit = false;
        // Exit is observed through the static Application.quitting event. The handler is detached
        // at once so it does not reach later tests.
        System.Action quitting = () => quit = true;
        UnityEngine.Application.quitting += quitting;
        this.level.pauseMenu.Exit();
        UnityEngine.Application.quitting -= quitting;
        Xunit.Assert.True(quit);
    }

    [Xunit.Fact]
    public void AKeyHidesTheHelpCanvas()
    {
        // The help canvas shows after five frames, and any key, here Space, hides it.
        this.level.Step(5);
        Xunit.Assert.True(this.level.canvasHelp.activeSelf);
        this.level.Step(UnityEngine.KeyCode.Space);
        Xunit.Assert.False(this.level.canvasHelp.activeSelf);
    }

    [Xunit.Theory]
    [Xunit.InlineData(0, 1920, 1080)]
    [Xunit.InlineData(1, 1600, 900)]
    [Xunit.InlineData(2, 1280, 720)]
    [Xunit.InlineData(3, 640, 480)]
    public void DropdownSetsTheResolution(int value, int width, int height)
    {
        // Starts each row windowed at 640x480. Values 0 to 2 must give full screen at 1920x1080,
        // 1600x900 and 1280x720, while value 3 gives 640x480 windowed.
        UnityEngine.Screen.SetResolution(640, 480, false);
        this.level.options.Dropdown.value = value;
        this.level.options.SetResolution();
        Xunit.Assert.Equal(width, UnityEngine.Screen.width);
        Xunit.Assert.Equal(height, UnityEngine.Screen.height);
        Xunit.Assert.Equal(value < 3, UnityEngine.Screen.fullScreen);
    }

    [Xunit.Fact]
    public void ClickPlaysTheSound()
    {
        // Runs one frame, then calls PlayButtonClickSound directly and looks for its log line.
        this.level.Step();
        this.level.click.PlayButtonClickSound();
        Xunit.Assert.Contains("ClickButton plays click", this.output.ToString());
    }
}
