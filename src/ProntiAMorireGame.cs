/*
 * Runs a quick-draw duel in rounds. Each round waits a random 4 to 6 seconds, then the clock
 * strikes and opens a shooting window, and the enemy fires 0.75 to 1 second later. Pressing Space
 * first closes the window, adds a point, fades the screen and starts the next round after 1.5
 * seconds. Otherwise the enemy's shot triggers the player's death and no new round is scheduled.
 * Scheduling uses Invoke by method name, and isShootingPossible lets only the first of the two
 * shots take effect.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UIElements;
using Random = UnityEngine.Random;

public class ProntiAMorireGame : MonoBehaviour
{
    [SerializeField] GameObject clockArrowMinutes;
    [SerializeField] GameObject clockArrowHours;
    
    [SerializeField] AudioSource audioSrc;

    public Animator playerAnim;
    public Animator enemyAnim;
    public Animator faderAnim;

    public GameObject enemy;

    public TextMeshProUGUI scoreText;

    public AudioClip strike;
    public AudioClip shot;

    private int scoreCounter;

    private bool isShootingPossible;

    private SpriteRenderer spriteRenderer; 

    // Start is called before the first frame update
    void Start()
    {
        scoreCounter = 0;
        isShootingPossible = false;

        RoundStart();
    }

    void RoundStart()
    {
        clockArrowHours.transform.Rotate(0, 0, 0);
        // The minute hand turns 30 degrees when the round starts, and ClockStrike turns it back.
        clockArrowMinutes.transform.Rotate(0, 0, 30);
        
        Invoke("ClockStrike", Random.Range(4f, 6f));
    }

    void ClockStrike()
    {
        audioSrc.PlayOneShot(strike, 0.7f);
        isShootingPossible = true;
        Invoke("EnemyShot",Random.Range(0.75f, 1f));
        clockArrowHours.transform.Rotate(0, 0, 0);
        clockArrowMinutes.transform.Rotate(0, 0, -30);
    }

    void EnemyShot()
    {
        if(isShootingPossible)
        {
            enemyAnim.SetTrigger("EnemyDraw");
            audioSrc.PlayOneShot(shot, 0.7f);
            isShootingPossible = false;
            playerAnim.SetTrigger("Death");
        }
    }

    // Update is called once per frame
    void Update()
    {
        PlayerShot();

        scoreText.text = "Enemies defeated: " + scoreCounter;
    }

    void PlayerShot()
    {
        // Pause is checked here because key input is still read while the time scale is zero.
        if(Input.GetKeyDown(KeyCode.Space) & isShootingPossible & !PauseButton.isGamePaused)
        {
            playerAnim.SetTrigger("Draw");
            audioSrc.PlayOneShot(shot, 0.7f);
            enemyAnim.SetTrigger("EnemyDeath");
            scoreCounter++;
            isShootingPossible = false;
            faderAnim.SetTrigger("FadeIn");
            Invoke("NextRound", 1.5f);
        }
    }

    void NextRound()
    {
        Spawn();
        RoundStart();
        playerAnim.SetTrigger("GoIdle");
        faderAnim.SetTrigger("FadeOut");
    }
    void Spawn()
    {
        enemyAnim.SetTrigger("NewEnemy");
    }
    
    void Limit()
    {

    }
}
