/*
 * Beyond input, the player keeps a ground flag refreshed by a downward linecast each LateUpdate,
 * allows a jump when grounded or after touching a specialtag object in mid-air, and dies through
 * the isDied flag, which Update turns into particles, deactivation and a call to
 * gamePlayController. Trigger tags change the sprite, time scale, door and star state, and the
 * sprite reset coroutine also clears flags owned by HoldPosEnemy and MovingEnemy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Player controller; touch buttons and the jump key (read in Update) set flags, the walk keys are
/// read directly, and both add forces in FixedUpdate.
/// </summary>
public class playerScript : MonoBehaviour
{
    /// <summary>
    /// Set in Awake only while empty, so the first player to wake stays the instance.
    /// </summary>
    public static playerScript instance;
    private Rigidbody2D myBody;

    [SerializeField]
    private bool isGrounded;
    /// <summary>
    /// Set by touching a specialtag object while airborne; it grants one jump and is cleared when
    /// that jump is used.
    /// </summary>
    [SerializeField]
    private bool isspclTag;
    private bool moveLeft, moveRight, DoJump, keyJump;
    public Animator anim;
    public Transform gcheck, gcheck1;
    public float moveForce = 30f, jumpForce = 700f, maxVelocity = 4f;
    public AudioSource audioS;
    public GameObject deathParticale;
    public Sprite happy, surprise, defaultspr;
    /// <summary>
    /// isDied is raised by Ammo contact or the Deadly delay and consumed by Update.
    /// </summary>
    public bool isDied, keyCollect, iiii;

    void Awake()
    {
        InitializeVariables();
        makeInstance();
        anim = GetComponent<Animator>();
        // The AudioSource is added at runtime, replacing any inspector assignment.
        audioS = gameObject.AddComponent<AudioSource>();

    }

    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 for a missing key, so the checkpoint spawn only applies when Cp was
        // stored as 1.
        if (PlayerPrefs.GetInt("Cp") == 1)
        {
            transform.position = GameController.instance.checkpoinPos;
        }
    }
    void FixedUpdate()
    {
        // Both readers add their own force each step, so touch and keyboard input can stack.
        playerWalkJoystic();
        playerWalkKeyboard();
    }
    // Update is called once per frame
    void Update()
    {
        // A key press lasts one frame, so it is kept here for the next FixedUpdate.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            keyJump = true;
        }
        if (isDied)
        {
            Instantiate(deathParticale, gameObject.transform.position, Quaternion.identity);
            gameObject.SetActive(false);
            gamePlayController.instance.PlayerDied();
            // Cleared so the death is reported once even if the object is reactivated.
            isDied = false;
        }
        // While either flag stays true a new reset coroutine starts every frame; the first to
        // finish, 1.3 seconds later, clears both flags.
        if (HoldPosEnemy.instance.alrdyHappy)
        {
            StartCoroutine(defaultSprChange());
        }
        if (MovingEnemy.moveEnemyBool)
        {
            StartCoroutine(defaultSprChange());
        }

    }

    void LateUpdate()
    {
        // Running after Update keeps isGrounded current for the next FixedUpdate.
        RayCastjump();

    }

    private void InitializeVariables()
    {
        myBody = GetComponent<Rigidbody2D>();
    }

    private void makeInstance()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void SetMoveLeft(bool moveLeft)
    {
        this.moveLeft = moveLeft;
    }

    public void SetMoveRight(bool moveRight)
    {
        this.moveRight = moveRight;
    }

    public void SetJump(bool DoJump)
    {
        this.DoJump = DoJump;
    }

    public void stopMoving()
    {
        moveLeft = false;
        moveRight = false;
    }

    private void playerWalkJoystic()
    {
        float forceX = 0f;
        float vel = Mathf.Abs(myBody.velocity.x);

        // Grounded pushes use moveForce and airborne ones 60 percent of it, so the default 30
        // becomes 18; no push is added once horizontal speed reaches maxVelocity.
        if (moveRight)
        {
            //force by right
            if (vel < maxVelocity)
            {
                if (isGrounded)
                {
                    forceX = moveForce;
                }
                else
                {
                    forceX = moveForce * 0.6f;
                }

            }

        }
        // Checked after right, so holding both sides pushes left.
        if (moveLeft)
        {//force by left
            if (vel < maxVelocity)
            {
                if (isGrounded)
                {
                    forceX = -moveForce;
                }
                else
                {
                    forceX = -moveForce * 0.6f;
                }
            }
        }

        if (DoJump)
        {
            // DoJump stays set until a jump happens, so a press in mid-air fires on landing unless
            // SetJump(false) clears it first.
            if (isGrounded || isspclTag)
            {
                myBody.AddForce(new Vector2(0, jumpForce));
                audioS.PlayOneShot(soundManger.instance.playerJump);
                DoJump = false;
                // Clearing isGrounded stops another jump in the physics steps before the next
                // linecast.
                isGrounded = false;
                isspclTag = false;
            }

        }
       
        myBody.AddForce(new Vector2(forceX, 0));
    }

    private void playerWalkKeyboard()
    {

        float forceX = 0f;
        float forceY = 0f;

        float vel = Mathf.Abs(myBody.velocity.x);

        float h = Input.GetAxisRaw("Horizontal");

        if (h > 0)
        {
            if (vel < maxVelocity)
            {
                if (isGrounded)
                {
                    forceX = moveForce;
                }
                else
                {
                    forceX = moveForce * 0.6f;

                }
            }

        }
        else if (h < 0 && vel < maxVelocity)
        {
            if (isGrounded)
            {
                forceX = -moveForce;
            }
            else
            {
                forceX = -moveForce * 0.6f;
            }

        }

        if (keyJump)
        {
            // Cleared whether or not a jump happens, so a key press in mid-air is dropped.
            keyJump = false;
            if (isGrounded || isspclTag)
            {
                isGrounded = false;
                isspclTag = false;
                forceY = jumpForce;

            }
        }
        myBody.AddForce(new Vector2(forceX, forceY));


    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "specialtag" && isGrounded == false)
        {
            isspclTag = true;
        }
        // Missiles retag themselves Ammo on impact, so touching a spent one kills the player.
        if (coll.gameObject.tag == "Ammo")
        {
            isDied = true;
            audioS.PlayOneShot(soundManger.instance.playerKill);


        }

    }

    void RayCastjump()
    {
        Debug.DrawLine(gcheck.position, gcheck.position + new Vector3(0f, -1.8f, 0f), Color.red);
        Debug.DrawLine(gcheck1.position, gcheck1.position + new Vector3(0f, -2.2f, 0f), Color.blue);
        // Only this 2.1-unit cast on the Ground layer sets isGrounded; the drawn lines, including
        // the one from gcheck1, are visual only.
        isGrounded = Physics2D.Linecast(gcheck.position, gcheck.position + new Vector3(0f, -2.1f, 0f), 1 << LayerMask.NameToLayer("Ground"));
    }



    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "pmsChange")
        {
            myBody.mass = 0.2f;
            myBody.gravityScale = 2;
            // Global time slows to one fifth inside the zone; leaving restores only the time
            // scale, not mass or gravity.
            Time.timeScale = 0.2f;
        }
        if (coll.tag == "ShockSpZone")
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = surprise;
        }

        //key coll
        if (coll.tag == "Key")
        {
            // The key is hidden even when no door instance exists, in which case nothing opens.
            if (DoorOpenIfKey.instance != null)
            {
                DoorOpenIfKey.instance.OpenDoor();
                audioS.PlayOneShot(soundManger.instance.keyCollect);
                keyCollect = true;
            }
            coll.gameObject.SetActive(false);
        }

        //deadlycollcoroutine
        if (coll.tag == "Deadly")
        {
            StartCoroutine(deadlyCoroutine());
        }

        //star collect
        if (coll.tag == "Star")
        {
            StartCoroutine(starColl());
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.tag == "pmsChange")
        {
            Time.timeScale = 1f;
        }
        if (coll.tag == "ShockSpZone")
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = defaultspr;
        }

    }



    public void springForce(float forceAmo)
    {
        myBody.AddForce(new Vector2(0f, forceAmo));
    }

    IEnumerator deadlyCoroutine()
    {
        audioS.PlayOneShot(soundManger.instance.playerKill);
        // The kill sound plays first and death follows 0.1 seconds later.
        yield return new WaitForSeconds(0.1f);
        isDied = true;
    }

    IEnumerator starColl()
    {
        this.gameObject.GetComponent<SpriteRenderer>().sprite = happy;
        yield return new WaitForSeconds(0.2f);
        audioS.PlayOneShot(soundManger.instance.starCollect,0.7f);
        yield return new WaitForSeconds(1.3f);
        this.gameObject.GetComponent<SpriteRenderer>().sprite = defaultspr;
    }

    IEnumerator defaultSprChange()
    {
        yield return new WaitForSeconds(1.3f);
        this.gameObject.GetComponent<SpriteRenderer>().sprite = defaultspr;
        // Clears state on HoldPosEnemy and MovingEnemy, which ends the repeated starts in Update.
        HoldPosEnemy.instance.alrdyHappy = false;
        MovingEnemy.moveEnemyBool = false;
    }
}
