/*
 * Drives the boss. While GameStatus is 2 it steps sideways, drops a row at each side border, fires
 * through EnemyBulletsController and flashes when hit. InitBoss places it at the top with more
 * life each time, and InitGame resets that growth and hides it. A kill adds 100 points and, below
 * five lives, one extra life.
 */
using UnityEngine;

public class BossController : MonoBehaviour {
    public GameObject lips;
    public GameObject mounth;
    public Sprite[] bodySprites;
    public SpriteRenderer bodySpriteRenderer;
    private Animator animatorBoss;

    private bool isChangePosition;
    private bool isDirectionLeft;
    private bool isSpriteChange;
    private float timerMove;
    private float timerShoot;

    private int life;
    /// <summary>
    /// Grows by one per InitBoss up to 13 and is reset to 0 by InitGame, so boss life runs from 8
    /// to 20.
    /// </summary>
    private int lifeIncrease;
    private float mounthTimer;
    private float hitTimer;

    private Color initColor;
    private Color hitColor = new Color(211 / 255f, 47 / 255f, 47 / 255f);
    private Color hairColor = new Color(252 / 255f, 216 / 255f, 54 / 255f);

    public static BossController Instance { get; set; }

    private void Awake() {
        Instance = this;
    }

    private void Start() {
        initColor = bodySpriteRenderer.color;
        animatorBoss = GetComponent<Animator>();
    }

    private void Update() {
        if (GameController.Instance.GameStatus == 2) {
            // A boss that has come down to y -2.5 or lower ends the game.
            if (transform.position.y <= -2.5) {
                GameController.Instance.GameOver = true;
            }

            Move();
            Shoot();
            HitBehavior();
            MounthBehavior();
        }
    }

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "PlayerBullet") {
            // A hit kills only when life is already 0, so a boss with life 8 takes 9 hits.
            if (life > 0) {
                life--;
                lips.SetActive(true);
                bodySpriteRenderer.color = hitColor;
            } else if (life == 0) {
                Music.Instance.PlaySound(14);
                Music.Instance.PlaySound(Random.Range(19, 25));
                GameController.Instance.Score += 100;
                UIController.Instance.UpdateScore();
                gameObject.SetActive(false);
                EnemyExplosion.Instance.Explode(transform.position, initColor, hairColor);

                // Lives are capped at 5, and a kill at the cap grants no extra life.
                if (GameController.Instance.Lives < 5) {
                    GameController.Instance.Lives++;
                    UIController.Instance.ShowLiveUp();
                    LivesController.Instance.InitGame();
                    Music.Instance.PlaySound(3);
                }                

            }
            
        }

        // Border contact only sets a flag. The next Move call reverses direction and drops the
        // boss.
        if (other.gameObject.name == "LeftBorder" || other.gameObject.name == "RightBorder") {
            isChangePosition = true;
        }
    }

    private void Move() {
        if (!isChangePosition) {
            if (timerMove > 0) {
                // At EnemySpeed 2 the timer of 3 runs out in 1.5 seconds, so the boss steps 0.5
                // sideways and swaps its sprite that often. A higher speed shortens the interval.
                timerMove -= GameController.Instance.EnemySpeed * Time.deltaTime;
            } else {
                isSpriteChange = !isSpriteChange;
                bodySpriteRenderer.sprite = !isSpriteChange ? bodySprites[0] : bodySprites[1];

                if (isDirectionLeft) {
                    transform.position = new Vector2(transform.position.x - 0.5f, transform.position.y);
                } else {
                    transform.position = new Vector2(transform.position.x + 0.5f, transform.position.y);
                }
                timerMove = 3f;
            }
        } else {
            isDirectionLeft = !isDirectionLeft;
            transform.position = new Vector2(transform.position.x, transform.position.y - 0.25f);
            isChangePosition = false;
        }
    }

    private void Shoot() {
        if (!GameController.Instance.GameOver) {
            if (timerShoot > 0) {
                // The shot timer of 7 drains at 4 per second, so the boss fires about every 1.75
                // seconds.
                timerShoot -= 4 * Time.deltaTime;
            } else {
                mounth.SetActive(true);
                Music.Instance.PlaySound(Random.Range(10, 12));
                EnemyBulletsController.Instance.ShootBullet(transform.position);
                timerShoot = 7f;
            }
        }
    }

    private void HitBehavior() {
        // The hit color doubles as the flashing state. The timer runs only while the body has that
        // color, and it restores the original color after 0.2 seconds.
        if (bodySpriteRenderer.color == hitColor) {
            if (hitTimer > 0) {
                hitTimer -= Time.deltaTime * 5f;
            } else {
                lips.SetActive(false);
                bodySpriteRenderer.color = initColor;
                hitTimer = 1f;
            }
        }
    }

    private void MounthBehavior() {
        if (mounth.activeSelf) {
            if (mounthTimer > 0) {
                // Keeps the mouth open for 0.5 seconds after a shot.
                mounthTimer -= Time.deltaTime * 2f;
            } else {
                mounth.SetActive(false);
                mounthTimer = 1f;
            }
        }
    }

    public void InitGame() {
        lifeIncrease = 0;
        gameObject.SetActive(false);
    }

    public void InitBoss() {
        isChangePosition = false;
        isDirectionLeft = false;
        isSpriteChange = false;
        timerMove = 3f;
        timerShoot = 7f;
        mounthTimer = 1f;
        hitTimer = 1f;

        if (lifeIncrease < 13) {
            lifeIncrease += 1;
        }
        life = 7 + lifeIncrease;

        bodySpriteRenderer.color = initColor;
        lips.SetActive(false);
        mounth.SetActive(false);
        transform.position = new Vector2(0, 7f);
        gameObject.SetActive(true);

        // Rebind resets the animator before the trigger, so the show animation starts from its
        // beginning on each appearance.
        animatorBoss.Rebind();
        animatorBoss.SetTrigger("isShow");
    }

    public bool IsBossActive() {
        return gameObject.activeSelf;
    }
}
