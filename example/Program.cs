// Plays the Unity editor's part: builds the Game scene, runs frames and hands on a player's events.
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Components of the current scene, reassigned each time _BuildGame runs, so State and the
    /// event loop always reach the newest objects.
    /// </summary>
    static GameData _gameData;
    static LoseCanvas _loseCanvas;
    static LiveBar _liveBar;
    static Home _home;

    /// <summary>
    /// Each call makes a fresh GameObject with the given tag and one new component of T, so no two
    /// components share an object.
    /// </summary>
    static T _Add<T>(string tag = null) where T : Component, new() => new GameObject(tag).AddComponent<T>();

    /// <summary>
    /// Starts inactive, so a frame step neither wakes nor updates components on it until something
    /// activates it.
    /// </summary>
    static GameObject _Hidden()
    {
        var hidden = new GameObject();
        hidden.SetActive(false);
        return hidden;
    }

    /// <summary>
    /// Ignores the scene name; LoadScene calls it after emptying the scene, so every load rebuilds
    /// the same objects from scratch.
    /// </summary>
    static void _BuildGame()
    {
        for (int i = 4; i <= 8; i++)
        {
            _Add<AudioSource>("Enemy" + i + "AttackSound");
        }
        var menu = _Add<Menu>();
        // Indexes 0 and 1 match DataSaver.SelectedCharacter; the tests choose 1 and expect 150
        // lives and 80 chakra.
        menu._characters = new[]
        {
            new Character { HP = 100, ChakraVolume = 50, ChakraSpeed = 3 },
            new Character { HP = 150, ChakraVolume = 80, ChakraSpeed = 75 }
        };
        var g = _gameData = _Add<GameData>();
        g.imageLives = _Add<Image>();
        g.imageChakra = _Add<Image>();
        g.textScored = _Add<Text>();
        g.textScored2 = _Add<Text>();
        g.textKilled = _Add<Text>();
        g.textRecord = _Add<Text>();
        g.textMoney = _Add<Text>();
        g.textLives = _Add<Text>();
        g.textChakra = _Add<Text>();
        g.menu = menu;
        g.worldShifter = new GameObject();
        g.canvasLoose = _Hidden();
        // Indexed by SelectedCharacter in State, so a selection other than 0 or 1 throws there.
        g.cc = new[] { _Add<CharacterController>(), _Add<CharacterController>() };
        // The lose canvas sits on the hidden canvasLoose object, yet click events still reach it,
        // since SendMessage does not check activeSelf.
        var l = _loseCanvas = g.canvasLoose.AddComponent<LoseCanvas>();
        l.menu = menu;
        l.twiseCanvas = new GameObject();
        l.loseCanvas = _Hidden();
        l.noInternetCanvas = _Hidden();
        l.textMoney = _Add<Text>();
        _liveBar = _Add<LiveBar>();
        _home = _Add<Home>();
        _home.ft = _Add<FloorTrigger>();
        _home.ft.floor = new GameObject();
    }

    public static string State()
    {
        var g = _gameData;
        var l = _loseCanvas;
        return $"lives {g.textLives.text} chakra {g.textChakra.text} fills {g.imageLives.fillAmount} {g.imageChakra.fillAmount}"
            + $" | score {g.textScored.text} killed {g.textKilled.text} coins {g.textMoney.text}"
            + $" | bar {_liveBar.transform.localScale.x} floor {_home.ft.floor.activeSelf} character {g.cc[DataSaver.SelectedCharacter].gameObject.activeSelf} world {g.worldShifter.activeSelf}"
            + $" | lost {g.canvasLoose.activeSelf} twise {l.twiseCanvas.activeSelf} result {l.loseCanvas.activeSelf} noInternet {l.noInternetCanvas.activeSelf}"
            + $" | record {g.textRecord.text} banked {l.textMoney.text} of {DataSaver.Money}";
    }

    public static void Main()
    {
        // Must be set first, because LoadScene calls sceneBuilder directly.
        SceneManager.sceneBuilder = name => _BuildGame();
        SceneManager.LoadScene("Game");
        string line;
        // One event per line, then a state line, so the last line printed shows the effect of all
        // events.
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ');
            // A missing argument gives an empty string, which the parsing commands reject with a
            // FormatException.
            var value = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "character": DataSaver.SelectedCharacter = int.Parse(value); break;
                case "wait":
                    // Seconds become 0.02-second frames, rounded: wait 1.1 runs 55 frames, wait
                    // 1.6 runs 80.
                    for (int frame = (int)Math.Round(float.Parse(value) / 0.02f); frame > 0; frame--)
                    {
                        Time.Step(0.02f);
                    }
                    break;
                case "hit": GameData._currentHP -= float.Parse(value); break;
                // Counters change directly by fixed steps: one kill, 10 points, 5 coins.
                case "kill": GameData.killed++; GameData.scored += 10; GameData.money += 5; break;
                case "pulse": _liveBar.API_MakeBig(); break;
                case "unseen": _home.gameObject.SendMessage("OnBecameInvisible"); break;
                // Any value but on, even none, makes ads unavailable.
                case "ads": Advertisement.ready = value == "on"; break;
                // For example, click Home calls Action_Home on the lose canvas's components; a
                // name with no such method does nothing.
                case "click": _loseCanvas.gameObject.SendMessage("Action_" + value); break;
            }
            Console.WriteLine(State());
        }
    }
}
