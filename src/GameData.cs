/*
 * Keeps one run's state in static fields (money, score, kills, health, chakra, loss flag) and
 * copies it to the UI every frame. Awake resets the counters, caches the enemy attack sounds by
 * tag, and loads health and chakra limits from the selected character. A repeating timer then
 * regenerates both values. Once health reaches zero, Update plays the character's death, disables
 * the world shifter and shows the loss canvas 1.5 s later, when the kill record is also saved.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public enum CurrentScene
{
    Menu,
    Game
}

public class GameData : MonoBehaviour
{
    public static AudioSource enemy4AttackSound;
    public static AudioSource enemy5AttackSound;
    public static AudioSource enemy6AttackSound;
    public static AudioSource enemy7AttackSound;
    public static AudioSource enemy8AttackSound;

    public static int money;
    public static int scored;
    public static int killed;
    public static bool isLose;
    public static CurrentScene currentScene;

    public static float _maxHP;
    public static float _currentHP;
    public static float _maxChakra;
    public static float _currentChakra;
    /// <summary>
    /// Regeneration rate taken from the character's ChakraSpeed; each tick adds _restore/150 to
    /// health and _restore/15 to chakra.
    /// </summary>
    public float _restore;

    public Image imageLives;
    public Image imageChakra;
    public Text textScored;
    public Text textScored2;
    public Text textKilled;
    public Text textRecord;
    public Text textMoney;
    public Text textLives;
    public Text textChakra;
    public Menu menu;
    public GameObject worldShifter;
    public GameObject canvasLoose;
    public CharacterController[] cc;

    private void Awake()
    {
        money = 0;
        scored = 0;
        killed = 0;
        isLose = false;
        // FindWithTag returns null when no object has the tag, so each of these tagged sound
        // objects must exist in the scene or Awake throws.
        enemy4AttackSound = GameObject.FindWithTag("Enemy4AttackSound").GetComponent<AudioSource>();
        enemy5AttackSound = GameObject.FindWithTag("Enemy5AttackSound").GetComponent<AudioSource>();
        enemy6AttackSound = GameObject.FindWithTag("Enemy6AttackSound").GetComponent<AudioSource>();
        enemy7AttackSound = GameObject.FindWithTag("Enemy7AttackSound").GetComponent<AudioSource>();
        enemy8AttackSound = GameObject.FindWithTag("Enemy8AttackSound").GetComponent<AudioSource>();
        // The same SelectedCharacter index is used for menu._characters and for cc in Update, so
        // both arrays must list characters in the same order.
        _maxHP = menu._characters[DataSaver.SelectedCharacter].HP;
        _currentHP = _maxHP;
        _maxChakra = menu._characters[DataSaver.SelectedCharacter].ChakraVolume;
        _currentChakra = _maxChakra;
        _restore = menu._characters[DataSaver.SelectedCharacter].ChakraSpeed;
        // First tick after 1 s, then every 0.1 s, which is ten regeneration ticks per second.
        InvokeRepeating("_RestoreChakra", 1f, 0.1f);
    }

    private void Update()
    {
        // Money is written before the isLose check, so it keeps updating on the loss screen while
        // the other texts freeze.
        textMoney.text = "" + money;
        if (isLose)
        {
            return;
        }
        // IsInvoking stops _Lose from being rescheduled every frame during the 1.5 s before isLose
        // becomes true, so the death call runs once.
        if (_currentHP <= 0 && !IsInvoking("_Lose"))
        {
            cc[DataSaver.SelectedCharacter].API_Killed();
            worldShifter.SetActive(false);
            Invoke("_Lose", 1.5f);
        }
        textScored.text = "" + scored;
        // With 50 of 200 health the bar fills to 0.25.
        imageLives.fillAmount = _currentHP / _maxHP;
        imageChakra.fillAmount = _currentChakra / _maxChakra;
        textScored2.text = scored + "";
        textKilled.text = killed + "";
    }

    private void _Lose()
    {
        isLose = true;
        // The stored record is based on kills, not score.
        if (killed > DataSaver.Record)
        {
            DataSaver.Record = killed;
        }
        textRecord.text = DataSaver.Record + "";
        canvasLoose.SetActive(true);
    }

    private void _RestoreChakra()
    {
        // No regeneration after death, so health stays at or below zero.
        if (_currentHP <= 0)
        {
            return;
        }
        if (_currentHP < _maxHP)
        {
            // With _restore 3, health gains 0.02 per tick (0.2 per second) and chakra 0.2 per tick
            // (2 per second). A value can overshoot its maximum by one step until the next tick
            // clamps it.
            _currentHP += _restore / 150f;
        }
        else
        {
            _currentHP = _maxHP;
        }
        if (_currentChakra < _maxChakra)
        {
            _currentChakra += _restore / 15f;
        }
        else
        {
            _currentChakra = _maxChakra;
        }
        // The int cast truncates, so 12.9 shows as 12.
        textLives.text = (int)_currentHP + "/" + _maxHP;
        textChakra.text = (int)_currentChakra + "/" + _maxChakra;
    }
}
