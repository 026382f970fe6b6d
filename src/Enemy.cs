/*
 * One member of the formation. It counts down life on player hits and flashes and opens its mouth
 * on timers. On death it scores 10 points and reports to EnemiesController, so the group count,
 * speed-up, level change and repair drop stay in step.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
    public SpriteRenderer bodySpriteRenderer;
    public GameObject lips;
    public GameObject mounth;
    private Animator animatorEnemy;

    public int life;
    private int lifeInit;
    private float mounthTimer;
    private float hitTimer;

    private Color initColor;
    private Color hitColor = new Color(211/255f, 47/255f, 47/255f);
    private Color hairColor = new Color(252 / 255f, 216 / 255f, 54 / 255f);

    private void Start() {
        // Start records the inspector value of life so InitGameShow can restore it for each wave.
        lifeInit = life;
        initColor = bodySpriteRenderer.color;
        animatorEnemy = GetComponent<Animator>();
        
    }

    private void Update() {
        if (GameController.Instance.GameStatus == 2) {
            // An enemy that comes down to y -3.25 or lower ends the game.
            if (transform.position.y <= -3.25) {
                GameController.Instance.GameOver = true;
            }
            HitBehavior();
            MounthBehavior();
        }
    }

    private void OnTriggerEnter2D(Collider2D other) {        
        if (other.gameObject.tag == "PlayerBullet") {
            // A kill needs life plus one hits, because the hit that finds life at 0 is the fatal
            // one.
            if (life > 0) {
                life--;
                lips.SetActive(true);
                bodySpriteRenderer.color = hitColor;                
            } else if (life == 0) {
                Music.Instance.PlaySound(Random.Range(12, 15));
                // Only kills by player bullets count toward KilledToNuke. Deaths through
                // KillAllEnemies call Die directly and skip it.
                EnemiesController.Instance.KilledToNuke++;
                Die();                
            }
            
        }

        if(other.gameObject.name == "LeftBorder" || other.gameObject.name == "RightBorder") {
            // Border contact only flags the controller, which reverses and lowers the whole
            // formation on its next Move.
            EnemiesController.Instance.IsChangePosition = true;
        }
    }

    private void HitBehavior() {
        // The hit color doubles as the flash state, which is cleared after 0.2 seconds.
        if (bodySpriteRenderer.color==hitColor) {
            if(hitTimer > 0) {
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
                mounthTimer -= Time.deltaTime * 2f;
            } else {
                mounth.SetActive(false);
                mounthTimer = 1f;
            }
        }
    }

    public void InitGameShow(bool show) {
        mounthTimer = 1f;
        hitTimer = 1f;
        life = lifeInit;
        bodySpriteRenderer.color = initColor;
        lips.SetActive(false);
        mounth.SetActive(false);
        gameObject.SetActive(show);
    }

    public void AnimationShow() {
        animatorEnemy.Rebind();
        animatorEnemy.SetTrigger("isShow");
    }

    public bool IsActive() {
        return gameObject.activeSelf;
    }

    public void ChangeBodySprite(Sprite sprite) {
        bodySpriteRenderer.sprite = sprite;
    }

    public void ShowMounth(bool show) {
        mounth.SetActive(show);
    }

    public void Die() {
        GameController.Instance.Score += 10;
        UIController.Instance.UpdateScore();
        // Deactivation and the count decrement happen before CheckNumberOfEnemies and PushRepair,
        // because both read the new count.
        gameObject.SetActive(false);
        EnemiesController.Instance.NumberOfEnemies--;
        EnemiesController.Instance.CheckNumberOfEnemies();
        EnemiesController.Instance.PushRepair(transform.position);
        EnemyExplosion.Instance.Explode(transform.position, initColor, hairColor);
    }
}
