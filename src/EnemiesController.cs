/*
 * Moves the whole formation of Enemy children as one body, shoots from a random living enemy and
 * tracks how many remain. InitGame resets speeds and timers, and InitEnemies fills the rows for
 * the current level. Each Enemy death feeds back through NumberOfEnemies, CheckNumberOfEnemies and
 * PushRepair, which speed up the last survivor, flag the level change and drop repairs.
 */
using UnityEngine;

public class EnemiesController : MonoBehaviour {
    public Sprite[] bodySprites;
    private int numberOfEnemies;
    /// <summary>
    /// Counts enemies killed by player bullets. Only InitGame resets it to 0.
    /// </summary>
    private int killedToNuke;

    /// <summary>
    /// The rate at which the shot timer drains. It starts at 2 and rises to at most 5.
    /// </summary>
    private int fireSpeed;

    private bool isChangePosition;
    private bool isDirectionLeft;
    private bool isSpriteChange;
    private float timerMove;
    private float timerShoot;

    private Enemy[] enemies;

    public static EnemiesController Instance { get; set; }

    private void Awake() {
        Instance = this;
    }

    private void Start() {
        Init();
    }

    private void Update() {
        if (GameController.Instance.GameStatus == 2) {
            Move();
            Shoot();
        }
    }

    private void Move() {
        if (!IsChangePosition) {
            if (timerMove > 0) {
                // With a timer of 3 and EnemySpeed 2, the formation steps 0.25 sideways every 1.5
                // seconds. Each step also swaps every enemy between the two body sprites.
                timerMove -= GameController.Instance.EnemySpeed * Time.deltaTime;
            } else {
                isSpriteChange = !isSpriteChange;
                for (int i = 0; i < enemies.Length; i++) {
                    enemies[i].ChangeBodySprite(!isSpriteChange ? bodySprites[0] : bodySprites[1]);
                }
                if (isDirectionLeft) {
                    transform.position = new Vector2(transform.position.x - 0.25f, transform.position.y);
                } else {
                    transform.position = new Vector2(transform.position.x + 0.25f, transform.position.y);
                }
                timerMove = 3f;
            }
        } else {
            // An enemy touching a border sets IsChangePosition. This branch then reverses
            // direction and lowers the formation by 0.25 instead of stepping sideways.
            isDirectionLeft = !isDirectionLeft;
            transform.position = new Vector2(transform.position.x, transform.position.y - 0.25f);
            IsChangePosition = false;
        }
    }

    private void Shoot() {
        if (NumberOfEnemies > 0 && !GameController.Instance.GameOver) {
            if (timerShoot > 0) {
                // Starting from 10, the timer runs out in 5 seconds at fire speed 2, and every 2
                // seconds at the maximum of 5.
                timerShoot -= fireSpeed * Time.deltaTime;
            } else {
                // Redraws random indices until one lands on an active enemy, so the shot comes
                // from an active enemy.
                int i = Random.Range(0, enemies.Length);
                while (NumberOfEnemies > 0 && !enemies[i].IsActive()) {
                    if (NumberOfEnemies == 0) {
                        break;
                    }
                    i = Random.Range(0, enemies.Length);
                    if (enemies[i].IsActive()) {
                        break;
                    } 
                }

                enemies[i].ShowMounth(true);
                Music.Instance.PlaySound(Random.Range(10, 12));
                EnemyBulletsController.Instance.ShootBullet(enemies[i].transform.position);                
                timerShoot = 10f;

            }
        }
    }

    private void Init() {
        enemies = new Enemy[transform.childCount];
        for (int i = 0; i < transform.childCount; i++) {
            enemies[i] = transform.GetChild(i).gameObject.GetComponent<Enemy>();
        }
    }

    public void InitEnemies() {
        numberOfEnemies = 0;
        for (int i = 0; i < transform.childCount; i++) {
            enemies[i].InitGameShow(false);
        }

        // Each row holds 6 enemies. Level 1 fills 1 row, levels 2 and 3 two, level 4 three, levels
        // 5 and 6 four, level 7 five and any other level six. Fewer rows start the formation
        // higher.
        int rows = 0;
        int posY = 0;
        switch (GameController.Instance.Level) {
            case 1: rows = 1; posY = 5; break;
            case 2: rows = 2; posY = 4; break;
            case 3: rows = 2; posY = 4; break;
            case 4: rows = 3; posY = 3; break;
            case 5: rows = 4; posY = 2; break;
            case 6: rows = 4; posY = 2; break;
            case 7: rows = 5; posY = 1; break;
            default: rows = 6; posY = 0; break;
        }

        Music.Instance.PlaySound(9);
        // Rows are filled from the last child backwards, so level 1 activates the final 6 children
        // and level 8 onward needs at least 36.
        for (int i = enemies.Length-1; i > enemies.Length-1-(rows*6); i--) {
            numberOfEnemies++;
            enemies[i].InitGameShow(true);
            enemies[i].AnimationShow();
        }

        // Level 1 places the formation at y 5.25, and the default case places it at 0.25.
        transform.position = new Vector2(0, 0.25f+posY);
    }

    public void InitGame() {
        for (int i = 0; i < enemies.Length; i++) {
            enemies[i].gameObject.SetActive(false);
        }
        IsChangePosition = false;
        isDirectionLeft = false;
        isSpriteChange = false;
        timerMove = 3f;
        timerShoot = 10f;
        fireSpeed = 2;
        killedToNuke = 0;
        GameController.Instance.EnemySpeed = 2;
    }

    public void CheckNumberOfEnemies() {
        // Runs on the death that leaves one enemy. The survivor moves faster, up to EnemySpeed 15,
        // and shoots faster, up to fire speed 5. These increases last until InitGame.
        if (NumberOfEnemies == 1) {
            if (GameController.Instance.EnemySpeed < 15) {
                GameController.Instance.EnemySpeed++;
            }
            if (fireSpeed < 5) {
                fireSpeed++;
            }
        }

        if (NumberOfEnemies == 0) {
            GameController.Instance.IsChangeLevel = true;
        }
    }

    public void PushRepair(Vector2 position) {
        // Runs after the count has dropped, so with 36 enemies a repair drops when 24, 12 and 0
        // remain. Level 1 never drops one.
        if (NumberOfEnemies%12 == 0 && GameController.Instance.Level>1) {
            RepairsController.Instance.PushRepair(position);
        }
    }

    public void KillAllEnemies() {
        for (int i = 0; i < enemies.Length; i++) {
            if (enemies[i].IsActive()) {
                // Die awards score and updates the count for each enemy, so this also triggers the
                // level change once none remain.
                enemies[i].Die();
            }
        }
    }

    public bool IsChangePosition {
        get { return isChangePosition; }
        set { isChangePosition = value; }
    }

    public int NumberOfEnemies {
        get { return numberOfEnemies; }
        set { numberOfEnemies = value; }
    }

    public int KilledToNuke {
        get { return killedToNuke; }
        set { killedToNuke = value; }
    }
}
