/// <summary>
/// Runs a set of independent Unity components for a 2D platformer: objects that move along an axis
/// or patrol, player movement and variable-height jumping, footsteps, pickups, switches, kill
/// zones, scene changes, pausing, respawning and a following camera. Each component reacts through
/// Unity's frame, physics or collision callbacks and takes its settings from inspector fields. No
/// component reads another's fields. Several find the player each frame by the "Player" tag, so
/// when a kill zone destroys the player and respawn makes a new one from a prefab, the camera and
/// respawn logic pick up the new instance without being re-linked.
/// </summary>
public class PlugShotSpeed : UnityEngine.MonoBehaviour
{
    private void Start()

    {

    }



    public UnityEngine.Rigidbody2D rb;



    /// <summary>
    /// changeVector picks the axis: 1 up, 2 left, 3 right, 4 down; any other value leaves the
    /// rigidbody alone. maxHeight is a y limit for up and down and an x limit for left and right.
    /// It is passed when the position is above it for up and right and below it for left and down.
    /// Example with speed 3, maxHeight 8 and vecY 0 going up: starting at y 0, y passes 8 after
    /// about 2.7 s and the object jumps back to (vecX, 0), then climbs again.
    /// </summary>
    private void Update()

    {

        if (changeVector == 1)

        {

            // The velocity is reassigned every frame, so whatever collisions or gravity did to it
            // since the last frame is overwritten.
            rb.velocity = UnityEngine.Vector2.up * this.speed;

            if (base.transform.position.y > this.maxHeight)

            {

                // The Vector2 widens to a Vector3 with z 0. The velocity is kept, so the object
                // goes on moving from the reset point and the trip repeats.
                base.transform.position = new UnityEngine.Vector2(this.vecX, this.vecY);

                return;

            }

        }

        else if (changeVector == 2)

        {

            rb.velocity = UnityEngine.Vector2.left * this.speed;

            if (base.transform.position.x < this.maxHeight)

            {

                base.transform.position = new UnityEngine.Vector2(this.vecX, this.vecY);

                return;

            }

        }

        else if (changeVector == 3)

        {

            rb.velocity = UnityEngine.Vector2.right * this.speed;

            if (base.transform.position.x > this.maxHeight)

            {

                base.transform.position = new UnityEngine.Vector2(this.vecX, this.vecY);

                return;

            }

        }

        else if (changeVector == 4)

        {

            rb.velocity = UnityEngine.Vector2.down * this.speed;

            if (base.transform.position.y < this.maxHeight)

            {

                base.transform.position = new UnityEngine.Vector2(this.vecX, this.vecY);

                return;

            }

        }

    }



    /// <summary>
    /// Units per second along the chosen axis.
    /// </summary>
    public float speed = 3f;



    public float vecX = 2f;



    public float vecY = 2f;



    /// <summary>
    /// Compared with y or x depending on changeVector, not only with a height.
    /// </summary>
    public float maxHeight = 2f;



    public int changeVector = 1;

}
public class SkeletonWalk : UnityEngine.MonoBehaviour

{
    private void Start()

    {

    }



    /// <summary>
    /// distance grows by speedskeleton × deltaTime whatever the body actually covers, so the turn
    /// is timed rather than measured. With speedskeleton 5 and stopDistance 2, direction flips
    /// every 0.4 s.
    /// </summary>
    private void Update()

    {

        float direction = this.movingForward ? 1f : -1f;

        UnityEngine.Vector2 step = new UnityEngine.Vector2(base.transform.right.x, base.transform.right.y) * this.speedskeleton * direction * UnityEngine.Time.deltaTime;

        this.rbp.MovePosition(this.rbp.position + step);

        this.distance += this.speedskeleton * UnityEngine.Time.deltaTime;

        if (this.movingForward)

        {

            base.transform.Translate(-base.transform.right * this.speedskeleton * UnityEngine.Time.deltaTime);

            this.sr.flipX = false;

        }

        else

        {

            base.transform.Translate(base.transform.right * this.speedskeleton * UnityEngine.Time.deltaTime);

            this.sr.flipX = true;

        }

        // Turning stops the body and restarts the count. The return keeps the second check from
        // flipping straight back when stopDistance is zero or less, because distance 0 would
        // already meet it.
        if (this.distance >= this.stopDistance && this.movingForward)

        {

            this.rbp.velocity = UnityEngine.Vector2.zero;

            this.movingForward = false;

            this.distance = 0f;

            return;

        }

        if (this.distance >= this.stopDistance && !this.movingForward)

        {

            this.rbp.velocity = UnityEngine.Vector2.zero;

            this.movingForward = true;

            this.distance = 0f;

        }

    }



    [UnityEngine.SerializeField]

    private UnityEngine.SpriteRenderer sr;



    public UnityEngine.Rigidbody2D rbp;



    public UnityEngine.Transform skeletonTransf;



    /// <summary>
    /// Travel counted before each turn, in the same units as speedskeleton × seconds.
    /// </summary>
    [UnityEngine.SerializeField]

    public float stopDistance = 2f;



    [UnityEngine.SerializeField]

    public float distance;



    [UnityEngine.SerializeField]

    private bool movingForward = true;



    [UnityEngine.SerializeField]

    public float speedskeleton = 5f;

}
public class WalkAndAttackSpider : UnityEngine.MonoBehaviour

{
    /// <summary>
    /// Both references are fetched from this object, replacing anything set in the inspector.
    /// </summary>
    private void Start()

    {

        this.rbp = base.GetComponent<UnityEngine.Rigidbody2D>();

        this.animator = base.gameObject.GetComponent<UnityEngine.Animator>();

    }



    private void Update()

    {

        // The ray points toward world left whatever the rotation, and it has no layer mask. The
        // player is only detected when it is the first collider along the ray.
        UnityEngine.RaycastHit2D raycastHit2D = UnityEngine.Physics2D.Raycast(this.spiderTransf.position, UnityEngine.Vector2.left, this.rayDistanceL);

        // Patrol works as in the skeleton walker, but along transform.up, and only while canMove
        // is set. The turn checks below still run when canMove is clear, but distance does not
        // grow then.
        if (this.canMove)

        {

            float direction = this.movingForward ? 1f : -1f;

            UnityEngine.Vector2 step = new UnityEngine.Vector2(base.transform.up.x, base.transform.up.y) * this.speedSpider * direction * UnityEngine.Time.deltaTime;

            this.rbp.MovePosition(this.rbp.position + step);

            this.distance += this.speedSpider * UnityEngine.Time.deltaTime;

            if (this.movingForward)

            {

                base.transform.Translate(base.transform.up * this.speedSpider * UnityEngine.Time.deltaTime);

            }

            else

            {

                base.transform.Translate(base.transform.up * -this.speedSpider * UnityEngine.Time.deltaTime);

            }

        }

        if (this.distance >= this.stopDistance && this.movingForward)

        {

            this.rbp.velocity = UnityEngine.Vector2.zero;

            this.movingForward = false;

            this.distance = 0f;

        }

        else if (this.distance >= this.stopDistance && !this.movingForward)

        {

            this.rbp.velocity = UnityEngine.Vector2.zero;

            this.movingForward = true;

            this.distance = 0f;

        }

        // Movement comes back only when nothing is on the ray and the layer-0 clip has finished
        // (normalizedTime 1 or more) and is not blending. The attack therefore plays through
        // before the spider walks on.
        if (!raycastHit2D && this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f && !this.animator.IsInTransition(0))

        {

            this.animator.enabled = false;

            if (!this.animator.enabled)

            {

                this.canMove = true;

            }

        }

        // A player on the ray restarts the attack clip and freezes the patrol. The check runs
        // every frame while the player stays in range.
        if (raycastHit2D && raycastHit2D.collider.CompareTag("Player"))

        {

            this.animator.enabled = true;

            this.animator.Play("SpiderAttach");

            this.canMove = false;

        }

    }



    [UnityEngine.SerializeField]

    public float rayDistanceL = 5f;



    [UnityEngine.SerializeField]

    public float speedSpider = 5f;



    [UnityEngine.SerializeField]

    public float stopDistance = 2f;



    public UnityEngine.Rigidbody2D rbp;



    public UnityEngine.Transform spiderTransf;



    public UnityEngine.Animator animator;



    [UnityEngine.SerializeField]

    public float distance;



    [UnityEngine.SerializeField]

    private bool movingForward = true;



    [UnityEngine.SerializeField]

    private bool canMove = true;

}
public class CharAndFight : UnityEngine.MonoBehaviour

{
    /// <summary>
    /// This is the 3D collision callback, so it reacts only to 3D physics contacts. The 2D trigger
    /// callback below handles 2D colliders.
    /// </summary>
    private void OnCollisionEnter(UnityEngine.Collision collision)

    {

        if (collision.gameObject.CompareTag("enemy"))

        {

            UnityEngine.Debug.Log(collision.gameObject);

        }

    }



    private void OnTriggerEnter2D(UnityEngine.Collider2D collision)

    {

        if (collision.gameObject.CompareTag("enemy"))

        {

            UnityEngine.Debug.Log(collision.gameObject.name);

        }

    }



    public UnityEngine.BoxCollider sword;



    public bool attach;

}
public class Click : UnityEngine.MonoBehaviour

{
    private void Start()

    {

        this.audioSource = base.GetComponent<UnityEngine.AudioSource>();

    }



    /// <summary>
    /// Plays whatever clip the fetched AudioSource holds.
    /// </summary>
    public void PlayButtonClickSound()

    {

        this.audioSource.Play();

    }



    public UnityEngine.AudioSource audioSource;

}
public class CoinScript : UnityEngine.MonoBehaviour

{
    private void Start()

    {

    }



    private void Update()

    {

        // ~layerMask inverts the mask: the ray hits every layer except those selected in
        // layerMask.
        UnityEngine.RaycastHit2D raycastHit2D = UnityEngine.Physics2D.Raycast(this.ct.position, this.ct.right, this.radiusRay, ~this.layerMask);

        if (raycastHit2D && raycastHit2D.collider.CompareTag("Player"))

        {

            this.PickUpCoin();

            // Destroy is deferred to the end of the frame, so the log below still runs for this
            // hit.
            UnityEngine.Object.Destroy(base.gameObject);

        }

        if (raycastHit2D)

        {

            UnityEngine.Debug.Log(raycastHit2D.collider.name);

        }

    }



    public void PickUpCoin()

    {

    }



    [UnityEngine.SerializeField]

    public float radiusRay = 1f;



    public UnityEngine.Transform ct;



    [UnityEngine.SerializeField]

    public UnityEngine.ScriptableObject script;



    [UnityEngine.SerializeField]

    public UnityEngine.LayerMask layerMask;

}
public class DisableOneCanvas : UnityEngine.MonoBehaviour

{
    public UnityEngine.GameObject canvas;



    private void Start()

    {

    }



    private void Update()

    {

        // GetKey is true while a key is held, not just on the press frame. With an empty array the
        // canvas is never hidden, and nothing here shows it again.
        foreach (UnityEngine.KeyCode keyCode in this.keyCodes)

        {

            if (UnityEngine.Input.GetKey(keyCode))

            {

                this.canvas.SetActive(false);

                break;

            }

        }

    }



    public UnityEngine.KeyCode[] keyCodes = new UnityEngine.KeyCode[0];

}
public class FootstepSounds : UnityEngine.MonoBehaviour

{
    /// <summary>
    /// The timer grows only while grounded and moving sideways. When the player stops it keeps its
    /// value, so the next step sounds sooner. Example: interval 0.5 at 60 fps gives one step about
    /// every 30 frames.
    /// </summary>
    private void Update()

    {

        if (this.isGrounded && UnityEngine.Mathf.Abs(this.rb.velocity.x) > 0f)

        {

            this.footstepTimer += UnityEngine.Time.deltaTime;

            if (this.footstepTimer >= this.footstepInterval)

            {

                this.PlayFootstepSound();

                this.footstepTimer = 0f;

                return;

            }

        }

    }



    private void PlayFootstepSound()

    {

        if (this.footstepSounds.Length != 0 && this.audioSource != null)

        {

            // The int overload of Random.Range excludes its maximum, so the index runs from 0 to
            // Length − 1.
            int index = UnityEngine.Random.Range(0, this.footstepSounds.Length);

            this.audioSource.clip = this.footstepSounds[index];

            this.audioSource.Play();

        }

    }



    /// <summary>
    /// The "Jumping" animator flag follows ground contact: cleared on touching a "Ground"-tagged
    /// object, set on leaving one.
    /// </summary>
    private void OnCollisionEnter2D(UnityEngine.Collision2D other)

    {

        if (other.gameObject.CompareTag("Ground"))

        {

            this.isGrounded = true;

            this.animator.SetBool("Jumping", false);

        }

    }



    private void OnCollisionExit2D(UnityEngine.Collision2D other)

    {

        if (other.gameObject.CompareTag("Ground"))

        {

            this.isGrounded = false;

            this.animator.SetBool("Jumping", true);

        }

    }



    public UnityEngine.Rigidbody2D rb;



    [UnityEngine.SerializeField]

    private UnityEngine.AudioClip[] footstepSounds;



    [UnityEngine.SerializeField]

    private UnityEngine.AudioSource audioSource;



    [UnityEngine.SerializeField]

    private float footstepInterval = 0.5f;



    [UnityEngine.SerializeField]

    private float footstepTimer;



    public UnityEngine.Animator animator;



    private bool isGrounded;

}
public class KillZone : UnityEngine.MonoBehaviour

{
    private void Start()

    {

    }



    private void Update()

    {

    }



    private void OnTriggerEnter2D(UnityEngine.Collider2D collider)

    {

        // Only the object holding the entering collider is destroyed. RespawnPlayer then notices
        // no "Player"-tagged object is left.
        if (collider.tag == "Player")

        {

            UnityEngine.Object.Destroy(collider.gameObject);

        }

    }



    public UnityEngine.GameObject prefab;

}
public class NextScene : UnityEngine.MonoBehaviour

{
    public void OnTriggerEnter2D(UnityEngine.Collider2D collision)

    {

        if (collision.tag == "Player")

        {

            // Relies on build-settings order: from scene index 2 this loads index 3.
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex + 1);

        }

    }



    public void PreviousLevel()

    {

        // From scene index 0 this asks for index −1.
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex - 1);

    }



    public void Update()

    {

    }

}
public class PauseMenu : UnityEngine.MonoBehaviour

{
    private void Start()

    {

        UnityEngine.Cursor.visible = false;

    }



    private void Update()

    {

        // Update keeps running while timeScale is 0, so Escape can still resume.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))

        {

            if (this.PauseGame)

            {

                this.Resume();

                return;

            }

            this.Pause();

        }

    }



    public void Resume()

    {

        this.pauseGameMenu.SetActive(false);

        // Restoring timeScale lets deltaTime-driven movement and FixedUpdate run again.
        UnityEngine.Time.timeScale = 1f;

        this.PauseGame = false;

        UnityEngine.Cursor.visible = false;

    }



    public void Pause()

    {

        this.pauseGameMenu.SetActive(true);

        UnityEngine.Time.timeScale = 0f;

        this.PauseGame = true;

        UnityEngine.Cursor.visible = true;

    }



    public void LoadMenu()

    {

        // timeScale persists across scene loads. Without this reset, a menu opened from pause
        // would start frozen.
        UnityEngine.Time.timeScale = 1f;

        UnityEngine.SceneManagement.SceneManager.LoadScene("MenuScene");

    }



    public void Exit()

    {

        UnityEngine.Application.Quit();

    }



    public bool PauseGame;



    public UnityEngine.GameObject pauseGameMenu;

}
public class PlayerMovement : UnityEngine.MonoBehaviour

{
    private void Update()

    {

        float axis = UnityEngine.Input.GetAxis("Horizontal");

        // Only x is driven. y keeps its physics value so gravity and jump impulses still act.
        // GetAxis is smoothed, so speed ramps between −movementSpeed and movementSpeed.
        this.rb.velocity = new UnityEngine.Vector2(axis * this.movementSpeed, this.rb.velocity.y);

        this.animator.SetFloat("Speed", UnityEngine.Mathf.Abs(axis));

        // Neither branch runs at x velocity 0, so the sprite keeps its last facing when the player
        // stops.
        if (this.rb.velocity.x < 0f)

        {

            this.sp.flipX = true;

        }

        if (this.rb.velocity.x > 0f)

        {

            this.sp.flipX = false;

        }

    }



    public UnityEngine.SpriteRenderer sp;



    public UnityEngine.Rigidbody2D rb;



    public float movementSpeed;



    public UnityEngine.Animator animator;

}
public class PlayerVariableHeight : UnityEngine.MonoBehaviour

{
    /// <summary>
    /// A collider counts as ground once any contact point lies below the bottom of myCollider's
    /// bounds. Using Stay lets a wall touched from the side become ground once the player lands on
    /// it. The Contains check keeps each collider listed once.
    /// </summary>
    private void OnCollisionStay2D(UnityEngine.Collision2D collision)

    {

        if (!this.GroundColliders.Contains(collision.collider))

        {

            foreach (UnityEngine.ContactPoint2D contactPoint2D in collision.contacts)

            {

                if (contactPoint2D.point.y < this.myCollider.bounds.min.y)

                {

                    this.GroundColliders.Add(collision.collider);

                    break;

                }

            }

        }

    }



    private void OnCollisionExit2D(UnityEngine.Collision2D collision)

    {

        if (this.GroundColliders.Contains(collision.collider))

        {

            this.GroundColliders.Remove(collision.collider);

        }

    }



    /// <summary>
    /// Grounded while at least one listed collider is still touching.
    /// </summary>
    private bool IsGrounded

    {

        get

        {

            return this.GroundColliders.Count > 0;

        }

    }



    private void Update()

    {

        // A press or release is kept for the next physics step, since a frame may run none. While
        // paused, none runs, and a press is not kept for after the pause.
        this.jumpPressed |= UnityEngine.Input.GetButtonDown("Jump") && UnityEngine.Time.timeScale > 0f;

        // The release is read from the Space key itself, while the press comes from the "Jump"
        // input button.
        this.jumpReleased |= UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Space);

    }



    private void FixedUpdate()

    {

        // A jump starts only on a physics step that sees a press while grounded, and it restarts
        // jumpTime.
        if (this.jumpPressed && this.IsGrounded)

        {

            this.jumping = true;

            this.jumpTime = 0f;

        }

        if (this.jumping)

        {

            // Inside FixedUpdate deltaTime is the fixed step. A new impulse is added on every step
            // of the jump, so holding the button longer gives a higher jump. With a 0.02 s step
            // and buttonTime 0.5, about 26 impulses are added before jumpTime passes 0.5.
            this.jumpTime += UnityEngine.Time.deltaTime;

            this.rb.AddForce(new UnityEngine.Vector2(0f, this.jumpHeight), UnityEngine.ForceMode2D.Impulse);

        }

        if (this.jumpReleased || this.jumpTime > this.buttonTime)

        {

            this.jumping = false;

        }

        // The flags are cleared after each physics step, so one press or release acts on a single
        // step.
        this.jumpPressed = false;

        this.jumpReleased = false;

        // Rising uses gravityScale and falling uses fallingGravityScale. With the defaults 10 and
        // 20, the descent pulls twice as hard as the climb.
        if (this.rb.velocity.y >= 0f)

        {

            this.rb.gravityScale = this.gravityScale;

        }

        if (this.rb.velocity.y < 0f)

        {

            this.rb.gravityScale = this.fallingGravityScale;

        }

    }



    /// <summary>
    /// Applied as an impulse on each physics step of a jump, not as a target height.
    /// </summary>
    [UnityEngine.SerializeField]

    public float jumpHeight = 5f;



    [UnityEngine.SerializeField]

    public float gravityScale = 10f;



    [UnityEngine.SerializeField]

    public float fallingGravityScale = 20f;



    [UnityEngine.SerializeField]

    public float buttonTime = 0.5f;



    [UnityEngine.SerializeField]

    public float countJump = 1f;



    public UnityEngine.Rigidbody2D rb;



    public UnityEngine.Animator animator;



    private System.Collections.Generic.List<UnityEngine.Collider2D> GroundColliders = new System.Collections.Generic.List<UnityEngine.Collider2D>();



    private float jumpTime;



    private bool jumping;



    private bool jumpPressed;



    private bool jumpReleased;



    [UnityEngine.SerializeField]

    private UnityEngine.Collider2D myCollider;

}
public class PressButton : UnityEngine.MonoBehaviour

{
    private void Start()

    {

        this.animator = base.GetComponent<UnityEngine.Animator>();

    }



    private void Update()

    {

        if (this.l)

        {

            // l picks the ray direction: toward −right when set, toward right when clear.
            // ~layerMask skips the layers selected in layerMask.
            UnityEngine.RaycastHit2D raycastHit2D = UnityEngine.Physics2D.Raycast(base.transform.position, -base.transform.right, this.dtp, ~this.layerMask);

            if (raycastHit2D && raycastHit2D.collider.CompareTag("Player"))

            {

                // The prompt shows while the player is on the ray. Pressing F plays the press clip
                // and hides WallOfBlockExit, which nothing here shows again.
                this.CanvasPressF.SetActive(true);

                if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.F))

                {

                    this.animator.enabled = true;

                    this.animator.Play("ButtonPress");

                    this.WallOfBlockExit.SetActive(false);

                }

                // Once the press clip has run to its end, the animator is stopped and the prompt
                // hidden.
                if (this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f && !this.animator.IsInTransition(0))

                {

                    this.animator.enabled = false;

                    this.CanvasPressF.SetActive(false);

                    return;

                }

            }

            else if (!raycastHit2D)

            {

                this.animator.enabled = false;

                this.CanvasPressF.SetActive(false);

                return;

            }

        }

        else

        {

            UnityEngine.RaycastHit2D raycastHit2D = UnityEngine.Physics2D.Raycast(base.transform.position, base.transform.right, this.dtp, ~this.layerMask);

            if (raycastHit2D && raycastHit2D.collider.CompareTag("Player"))

            {

                this.CanvasPressF.SetActive(true);

                if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.F))

                {

                    this.animator.enabled = true;

                    this.animator.Play("ButtonPress");

                    this.WallOfBlockExit.SetActive(false);

                }

                if (this.animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f && !this.animator.IsInTransition(0))

                {

                    this.animator.enabled = false;

                    this.CanvasPressF.SetActive(false);

                    return;

                }

            }

            else if (!raycastHit2D)

            {

                this.animator.enabled = false;

                this.CanvasPressF.SetActive(false);

            }

        }

    }



    [UnityEngine.SerializeField]

    public float dtp = 2f;



    [UnityEngine.SerializeField]

    private bool l = true;



    public UnityEngine.GameObject WallOfBlockExit;



    public UnityEngine.GameObject CanvasPressF;



    public UnityEngine.Transform butT;



    public UnityEngine.Animator animator;



    public UnityEngine.LayerMask layerMask;

}
public class RespawnPlayer : UnityEngine.MonoBehaviour

{
    private void Start()

    {

    }



    public void forhide()

    {

    }



    private void Update()

    {

        if (this.counting)

        {

            // elapsed only grows while counting is set, and counting clears once it passes 3. It
            // then stays just above 3 for the life of the object.
            this.elapsed += UnityEngine.Time.deltaTime;

            if (this.elapsed > 3f)

            {

                this.counting = false;

            }

        }

        // !player is true both when no tagged object was found and when the found one has been
        // destroyed. Because player is refreshed only below, the prompt reflects the previous
        // frame's lookup. Requiring elapsed above 1 keeps the prompt hidden for the first second
        // of the scene.
        if (!this.player && this.elapsed > 1f)

        {

            this.canvasResp.SetActive(true);

        }

        else

        {

            this.canvasResp.SetActive(false);

        }

        this.player = UnityEngine.GameObject.FindGameObjectWithTag("Player");

        // The lookup just above makes sure R only spawns when no "Player"-tagged object exists.
        // The new copy is placed at (respX, respY, 0) and is found by tag next frame.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.R) && !this.player)

        {

            UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.playerPrefab, new UnityEngine.Vector2(this.respX, this.respY), UnityEngine.Quaternion.identity);

        }

    }



    [UnityEngine.SerializeField]

    public float respX;



    [UnityEngine.SerializeField]

    public float respY;



    [Unity.VisualScripting.DoNotSerialize]

    private float elapsed;



    public UnityEngine.GameObject canvasResp;



    public UnityEngine.GameObject playerPrefab;



    public UnityEngine.GameObject player;



    private bool counting = true;

}
public class ScreenSize : UnityEngine.MonoBehaviour

{
    /// <summary>
    /// Dropdown indices 0, 1 and 2 give full-screen 1920×1080, 1600×900 and 1280×720. Any other
    /// index changes nothing.
    /// </summary>
    public void SetResolution()

    {

        if (this.Dropdown.value == 0)

        {

            UnityEngine.Screen.SetResolution(1920, 1080, true);

            return;

        }

        if (this.Dropdown.value == 1)

        {

            UnityEngine.Screen.SetResolution(1600, 900, true);

            return;

        }

        if (this.Dropdown.value == 2)

        {

            UnityEngine.Screen.SetResolution(1280, 720, true);

        }

    }



    public UnityEngine.UI.Dropdown Dropdown;

}
public class WatchCamera : UnityEngine.MonoBehaviour

{
    private void Start()

    {

        // The offset's x sign is set by facing in FindPlayer and Update, so only its size is kept
        // here. An inspector value of −2 becomes 2.
        this.offset = new UnityEngine.Vector2(UnityEngine.Mathf.Abs(this.offset.x), this.offset.y);

        this.FindPlayer(this.faceLeft);

    }



    /// <summary>
    /// Snaps the camera straight to its target with no smoothing, and seeds lastX so that facing is
    /// judged from the current position.
    /// </summary>
    public void FindPlayer(bool playerFaceLeft)

    {

        this.lastX = UnityEngine.Mathf.RoundToInt(this.player.position.x);

        if (playerFaceLeft)

        {

            base.transform.position = new UnityEngine.Vector3(this.player.position.x - this.offset.x, this.player.position.y + this.offset.y, base.transform.position.z);

            return;

        }

        base.transform.position = new UnityEngine.Vector3(this.player.position.x + this.offset.x, this.player.position.y + this.offset.y, base.transform.position.z);

    }



    private void Update()

    {

        // The player is looked up every frame, so a respawned copy is followed. With no player,
        // the camera stays where it is.
        UnityEngine.GameObject playerObject = UnityEngine.GameObject.FindGameObjectWithTag("Player");

        this.player = playerObject ? playerObject.transform : null;

        if (this.player)

        {

            int roundedX = UnityEngine.Mathf.RoundToInt(this.player.position.x);

            // Facing changes only when the rounded x moves to another whole number. Example: lastX
            // 3, player at 3.6 rounds to 4, so it faces right. At 4.4 it still rounds to 4, so
            // facing stays.
            if (roundedX > this.lastX)

            {

                this.faceLeft = false;

            }

            else if (roundedX < this.lastX)

            {

                this.faceLeft = true;

            }

            this.lastX = UnityEngine.Mathf.RoundToInt(this.player.position.x);

            UnityEngine.Vector3 target;

            if (this.faceLeft)

            {

                target = new UnityEngine.Vector3(this.player.position.x - this.offset.x, this.player.position.y + this.offset.y, base.transform.position.z);

            }

            else

            {

                target = new UnityEngine.Vector3(this.player.position.x + this.offset.x, this.player.position.y + this.offset.y, base.transform.position.z);

            }

            // Lerp clamps its factor to 0..1. At 60 fps, dumping 1.5 gives 0.025, so the camera
            // covers 2.5% of the remaining gap each frame. The approach therefore depends on frame
            // rate.
            base.transform.position = UnityEngine.Vector3.Lerp(base.transform.position, target, this.dumping * UnityEngine.Time.deltaTime);

        }

    }



    public UnityEngine.Transform player;



    public bool faceLeft;



    [UnityEngine.SerializeField]

    public float dumping = 1.5f;



    public UnityEngine.Vector2 offset = new UnityEngine.Vector2(2f, 1f);



    [UnityEngine.SerializeField]

    private int lastX;

}
