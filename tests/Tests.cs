/*
 * Scripted games run through Program: Play feeds event lines to Main and returns the final state
 * line. DataSaver and GameData keep static values, so the constructor resets Record and Money for
 * each test, and a test playing twice starts its second game with the first game's values.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class Tests
{
    /// <summary>
    /// Two kills, then 200 damage, more than either character's HP; the lose canvas is up after 1.6
    /// seconds but not yet at 1.4.
    /// </summary>
    const string Lose = "wait 0.02\nkill\nkill\nhit 200\nwait 1.6\n";

    public Tests()
    {
        DataSaver.Record = 0;
        DataSaver.Money = 100;
    }

    static string Play(string events)
    {
        Console.SetIn(new StringReader(events));
        var output = new StringWriter();
        Console.SetOut(output);
        Program.Main();
        // Trim drops the final newline, so the index picks the state line after the last event.
        return output.ToString().Trim().Split('\n')[^1];
    }

    [Fact]
    public void RoundStartsFromSelectedCharacter()
    {
        // Stale values from an earlier round; the expected score 10, killed 1 and coins 5 show the
        // round start reset them.
        GameData.money = GameData.scored = GameData.killed = 9;
        GameData.isLose = true;
        Assert.Contains("lives 150/150 chakra 80/80 fills 1 1 | score 10 killed 1 coins 5 ", Play("character 1\nwait 1.1\nkill\nwait 0.02"));
    }

    [Fact]
    public void HealthAndChakraRefill()
    {
        Assert.Contains("lives 115/150 chakra 80/80 fills 0.77 1 ", Play("character 1\nwait 0.02\nhit 40\nwait 2.05"));
        GameData._currentChakra = 30;
        Time.Step(0.1f);
        // Stepping directly continues the scene Main left behind.
        Assert.Contains("lives 116/150 chakra 35/80 ", Program.State());
        Time.Step(10);
        Assert.Contains("lives 150/150 chakra 80/80 ", Program.State());
    }

    [Fact]
    public void LosingTakesTheCharacterOutAndKeepsTheBestKillCount()
    {
        Assert.Contains("character False world False | lost False", Play(Lose.Replace("1.6", "1.4")));
        Assert.Contains("character False world False | lost True twise True result False noInternet False | record 2 ", Play(Lose));
        Assert.Contains("record 2 ", Play(Lose + "kill\nwait 0.1"));
        DataSaver.Record = 5;
        Assert.Contains("record 5 ", Play(Lose));
    }

    [Fact]
    public void DoublingTheCoinsByVideo()
    {
        Assert.EndsWith("twise False result True noInternet False | record 2 banked 20 of 120", Play("ads on\n" + Lose + "click YesTwise"));
        // Money stays 120 from the first game; with ads off nothing is banked and the no-internet
        // canvas shows.
        Assert.EndsWith("twise True result False noInternet True | record 2 banked  of 120", Play("ads off\n" + Lose + "click YesTwise"));
        Assert.Contains("noInternet False", Play("ads off\n" + Lose + "click YesTwise\nclick CloseInternetConnection"));
    }

    [Fact]
    public void TakingTheCoinsAsTheyAre()
    {
        // Two kills bank 10 coins, giving 100 + 10 = 110; doubling in the test above gives 20 and
        // 120.
        Assert.EndsWith("twise False result True noInternet False | record 2 banked 10 of 110", Play(Lose + "click NoTwise"));
    }

    [Fact]
    public void HomeStartsANewRound()
    {
        Play("character 1\n" + Lose + "click Home");
        Assert.Equal((0, false, 150f, 80f), (GameData.money, GameData.isLose, GameData._currentHP, GameData._currentChakra));
        Assert.Contains("lives 150/150 chakra 80/80 fills 1 1 | score 0 killed 0 coins 0 | bar 1 floor True character True world True | lost False", Play("character 1\n" + Lose + "click Home\nwait 1.1"));
    }

    [Fact]
    public void LiveBarPulsesAndShrinksBack()
    {
        Assert.Contains("bar 2 ", Play("pulse"));
        Assert.Contains("bar 1.5", Play("pulse\nwait 0.5"));
        Assert.Contains("bar 1 ", Play("pulse\nwait 1.1"));
    }

    [Fact]
    public void FloorHiddenOnceOutOfView()
    {
        Assert.Contains("floor False", Play("unseen"));
    }
}
