using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Random = UnityEngine.Random;

// The engine stand-in is one global state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the scenes as host/ builds them, through the scripts of src/, as a player would:
/// clicks, Escape and fixed-step frames; reads the screen, the output lines and PlayerPrefs.
/// </summary>
public class GameTests
{
    const int SeedNoOffer = 1, SeedOffer = 8;   // the next Random.Range(0, 10) gives 2, 9
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// The variable must be set before DeleteAll, so the wipe and every later save go to a
    /// per-process temp file rather than the user's real prefs. Saving isNewPlayer as 0 makes every
    /// test a returning player with no tutorial, unless the test deletes it again. Console output
    /// is captured to check the printed Music, Sound, URL, Ad and Store lines.
    /// </summary>
    public GameTests()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "princess-quiz-tests-" + Environment.ProcessId + ".txt"));
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("isNewPlayer", 0);
        Store.SetPaidForTest(false);
        Random.InitState(3);
        Console.SetOut(output);
        Scenes.Register();
    }

    // A new start of the program, on to the menu.
    static void Launch()
    {
        Engine.Reset();
        SceneManager.LoadScene("SplashS");
        // The splash hands over to the menu between 1.9 and 2.1 s (see
        // SplashEventLoadsMenuAndStartsMusic), so 2.1 s always lands on the menu.
        Step(2.1f);
    }

    static void Step(float seconds)
    {
        // The frame count is rounded, so Step(2.1f) runs 42 frames and Step(0.05f) runs exactly
        // one.
        for (int i = 0; i < Math.Round(seconds / 0.05); i++) Engine.Frame(0.05f);
    }

    static List<Button> Buttons()
    {
        var buttons = new List<Button>();
        GameScreen.Render(buttons, false);
        return buttons;
    }

    static List<string> Labels() => Buttons().Select(b => GameScreen.Label(b.transform)).ToList();
    static string Screen() => GameScreen.Render(new List<Button>(), false);
    /// <summary>
    /// The question is the first rendered line wrapped in ".:" and ":."; outside a running round
    /// there may be no such line, and First then throws.
    /// </summary>
    static string Question() => Screen().Split('\n').First(l => l.StartsWith(".:")).Trim('.', ':');
    /// <summary>
    /// The stub Image clamps fillAmount to 0..1, so an empty bar reads 0, never below.
    /// </summary>
    static float Fill(string bar) => Engine.Objects.First(g => g.name == bar).GetComponent<Image>().fillAmount;

    static void Click(string label)
    {
        // Invokes the listeners of the first button with that label, then runs one frame. A label
        // that is not on screen makes First throw, which fails the test.
        Buttons().First(b => GameScreen.Label(b.transform) == label).onClick.Invoke();
        Step(0.05f);
    }

    static void Escape()
    {
        Input.Press(KeyCode.Escape);
        Step(0.05f);
    }

    static void Play(string mode)
    {
        Click("Start");
        // The mode buttons slide in for up to a second, and input during the slide is dropped, so
        // the test waits before choosing a mode.
        Step(1);
        Click(mode);
    }

    // The answers shown are distinct and exactly one is the question's; taps that one.
    static void AnswerRight()
    {
        List<string> answers = Labels();
        Assert.Equal(answers.Count, answers.Distinct().Count());
        Assert.Single(answers, Question());
        Click(Question());
    }

    static void TimeOutToResults(float seconds)
    {
        // The extra 0.2 s carries the round past its timer. "No" then turns down the continue
        // offer and leads to the results.
        Step(seconds + 0.2f);
        Click("No");
    }

    [Fact]
    public void SplashEventLoadsMenuAndStartsMusic()
    {
        Engine.Reset();
        SceneManager.LoadScene("SplashS");
        // 38 frames keep the splash; 4 more frames reach the menu, and the music starts looping.
        Step(1.9f);
        Assert.Equal("SplashS", Engine.sceneName);
        Step(0.2f);
        Assert.Equal("MenuS", Engine.sceneName);
        Assert.Contains("Music: Music (loop)", output.ToString());
    }

    [Fact]
    public void MenuSlidesModesInAndEscapeWalksBack()
    {
        Launch();
        Assert.Equal(new[] { "Start", "Credits", "Facebook" }, Labels());
        Click("Start");
        Escape();   // dropped: the buttons are still sliding
        Step(1);
        Assert.Equal(new[] { "Easy", "Normal", "Hard", "Credits", "Facebook" }, Labels());
        Click("Credits");
        Assert.Contains("Close", Labels());
        Escape();
        Assert.DoesNotContain("Close", Labels());
        Escape();
        Step(1);
        Assert.Equal(new[] { "Start", "Credits", "Facebook" }, Labels());
        Escape();
        Assert.Contains("Exit the game?", Screen());
        Escape();
        Assert.DoesNotContain("Exit the game?", Screen());
        Click("Facebook");
        // After Facebook, Escape brings the exit prompt back up. The test taps its two store links
        // and OK below.
        Escape();
        Click("More games: store link 1");
        Click("More games: store link 2");
        string[] urls = output.ToString().Split('\n').Where(l => l.StartsWith("Open URL: https://")).ToArray();
        // The Facebook link and the two store links must all be different, and Facebook is opened
        // first.
        Assert.Equal(3, urls.Distinct().Count());
        Assert.Contains("facebook.com", urls[0]);
        Assert.False(Engine.quitRequested);
        Click("OK");
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void EachModeHasItsAnswersAndTimer()
    {
        foreach (var (mode, answers, seconds) in new[] { ("Easy", 3, 20f), ("Normal", 6, 10f), ("Hard", 8, 5f) })
        {
            Launch();
            Play(mode);
            Assert.Equal(answers, Buttons().Count);
            Step(1);
            // The timer has run for the one frame of the mode click plus 20 frames: Easy gives 1 -
            // 1.05/20 = 0.9475, and Hard gives 1 - 1.05/5 = 0.79.
            Assert.Equal(1 - 1.05 / seconds, Fill("TimerBar"), 0.005);
        }
    }

    [Fact]
    public void RightAnswerScoresAndWrongOneCostsTime()
    {
        Launch();
        Play("Easy");
        string question = Question();
        Assert.Contains("<" + question + ">", Screen());
        AnswerRight();
        Assert.NotEqual(question, Question());
        // Each right answer fills a tenth of the experience bar.
        Assert.Equal(0.1, Fill("ExpBar"), 0.001);
        float before = Fill("TimerBar");
        Click(Labels().First(l => l != Question()));
        // A wrong tap takes 2.5 s plus the 0.05 s frame of the click off the 20 s Easy timer:
        // 2.55/20 = 0.1275 less fill. The experience bar does not move.
        Assert.Equal(before - 2.55 / 20, Fill("TimerBar"), 0.001);
        Assert.Equal(0.1, Fill("ExpBar"), 0.001);
        // 18.2 s is enough to empty what is left of the timer, which has already lost more than
        // 2.6 s. The score is 10 for the one right answer.
        TimeOutToResults(18);
        Assert.Contains("Score: 10\n", Screen());
    }

    [Fact]
    public void TenthRightAnswerLevelsUpAndShortensTimer()
    {
        Launch();
        Play("Hard");
        for (int i = 0; i < 9; i++) AnswerRight();
        Assert.Contains("Lvl: 1", Screen());
        AnswerRight();
        Assert.Contains("Lvl: 2", Screen());
        // At the tenth right answer the level goes up and the experience bar starts again from
        // empty.
        Assert.Equal(0, Fill("ExpBar"));
        // With the frame of the last click, 4.7 s have gone, still inside the new 4.75 s limit.
        Step(4.65f);
        Assert.DoesNotContain("Yes", Labels());
        Step(0.1f);   // 4.8 s: past the new 4.75 s, short of the old 5 s
        Assert.Contains("Yes", Labels());
    }

    [Fact]
    public void NewPlayerHasTutorialAndNoTimerUntilFirstRightAnswer()
    {
        // Wiping the isNewPlayer flag set by the constructor makes this player new.
        PlayerPrefs.DeleteAll();
        Launch();
        Play("Easy");
        Assert.Contains("<Hand>", Screen());
        Assert.Contains("<Balloon>", Screen());
        // 25 s is more than the whole 20 s Easy timer, yet the bar stays full during the tutorial.
        Step(25);
        Assert.Equal(1, Fill("TimerBar"));
        AnswerRight();
        Assert.DoesNotContain("<Hand>", Screen());
        // The first right answer saves the player as returning and starts the timer.
        Assert.Equal(0, PlayerPrefs.GetInt("isNewPlayer"));
        Step(1);
        Assert.True(Fill("TimerBar") < 0.96f);

        Launch();   // the saved flag makes a returning player
        Play("Easy");
        Assert.DoesNotContain("<Hand>", Screen());
        Step(1);
        Assert.True(Fill("TimerBar") < 0.96f);
    }

    [Fact]
    public void TimeOutOffersOneContinue()
    {
        Launch();
        Play("Hard");
        Step(5.2f);
        Assert.Contains("Time is up! Watch a video to continue?", Screen());
        Click("Yes");
        Assert.Contains("Ad: rewarded video", output.ToString());
        Assert.DoesNotContain("Yes", Labels());
        // The rewarded video refills the timer. After the click's frame, the fill is still above
        // 0.98 of Hard's 5 s.
        Assert.True(Fill("TimerBar") > 0.98f);
        Step(5.2f);
        // The continue is offered only once per round: the second timeout goes straight to the
        // results.
        Assert.DoesNotContain("Yes", Labels());
        Assert.Contains("Restart", Labels());

        Launch();
        Play("Hard");
        TimeOutToResults(5);
        Assert.Contains("Restart", Labels());

        Launch();
        Play("Hard");
        Step(5.2f);
        // Left unanswered, the continue prompt gives way to the results somewhere between 4.5 and
        // 5 s after it appears.
        Step(4.5f);
        Assert.DoesNotContain("Restart", Labels());
        Step(0.5f);
        Assert.Contains("Restart", Labels());
    }

    [Fact]
    public void ResultsShowScoreLevelAndKeepTheBest()
    {
        Launch();
        Play("Normal");
        AnswerRight();
        AnswerRight();
        TimeOutToResults(10);
        Assert.Contains(".:NORMAL:.", Screen());
        Assert.Contains("Score: 20\nLevel: 1\n\nHighest Score:\n20", Screen());
        // The best score is kept per mode under its own key, here scoreHighestNormal.
        Assert.Equal(20, PlayerPrefs.GetInt("scoreHighestNormal"));

        // This seed keeps the full-version offer from replacing Restart, so the round restarts
        // directly.
        Random.InitState(SeedNoOffer);
        Click("Restart");
        AnswerRight();
        TimeOutToResults(10);
        // A lower score leaves the saved best at 20.
        Assert.Contains("Score: 10\nLevel: 1\n\nHighest Score:\n20", Screen());
        Assert.Equal(20, PlayerPrefs.GetInt("scoreHighestNormal"));

        Click("Home");
        Assert.Equal("MenuS", Engine.sceneName);
        Assert.Contains("Start", Labels());
    }

    [Fact]
    public void FullVersionOfferGoesThroughTheStore()
    {
        Launch();
        Play("Hard");
        TimeOutToResults(5);
        // This seed makes the roll at Restart show the full-version offer in place of the results'
        // Restart.
        Random.InitState(SeedOffer);
        Click("Restart");
        Assert.Contains("Get the full version, with no ads?", Screen());
        Assert.DoesNotContain("Restart", Labels());
        Click("Yes");
        Step(0.05f);
        Assert.Contains("Store: full_version not paid", output.ToString());
        // An unpaid purchase still restarts the Hard round, with its 8 answers, and isFullApp
        // stays 0.
        Assert.Equal(8, Buttons().Count);
        Assert.Equal(0, PlayerPrefs.GetInt("isFullApp"));

        TimeOutToResults(5);
        Random.InitState(SeedOffer);
        Click("Restart");
        Click("No");
        Step(0.05f);
        Assert.Equal(8, Buttons().Count);

        // From here the store reports the purchase as paid.
        Store.SetPaidForTest(true);
        TimeOutToResults(5);
        Random.InitState(SeedOffer);
        Click("Restart");
        Click("Yes");
        Step(0.05f);
        Assert.Equal(1, PlayerPrefs.GetInt("isFullApp"));
        // Output is cleared so the next check sees only lines written after the purchase: reaching
        // the results again prints no line starting "Ad: ".
        output.GetStringBuilder().Clear();
        TimeOutToResults(5);
        Assert.Contains("Restart", Labels());
        Assert.DoesNotContain("Ad: ", output.ToString());
    }
}
