/*
 * Drives the stub engine the way Program.Main does: lines go through Program.Type and time
 * advances in 20 ms Engine.Frame steps. The console is redirected into a StringWriter so each test
 * can check the printed lines. Every test instance redirects output and reloads the menu scene
 * before running.
 */
using UnityEngine;
using Xunit;

public class Tests
{
    readonly StringWriter output = new();

    public Tests()
    {
        Console.SetOut(output);
        Program.Load();
    }

    /// <summary>
    /// Clears the buffer, then runs frames until the given seconds of frame time pass or the until
    /// text is printed. The key is sent only in the first frame. The default until needs an empty
    /// printed line, so a call normally runs the full time; for example, 3.9 seconds gives about
    /// 195 frames.
    /// </summary>
    string Play(string line, float seconds = 0.02f, string until = "\n\n")
    {
        output.GetStringBuilder().Clear();
        var key = Program.Type(line);
        for (float time = 0; time < seconds && !output.ToString().Contains(until); time += 0.02f)
        {
            Engine.Frame(0.02f, key);
            key = KeyCode.None;
        }
        return output.ToString();
    }

    static void Shows(string printed, params string[] lines)
    {
        foreach (var line in lines)
            Assert.Contains(line, printed);
    }

    [Fact]
    public void Menu()
    {
        Shows(Play("settings"), "Settings shown");
        Shows(Play("credits"), "Credits shown");
        Shows(Play("back"), "Settings hidden", "Credits hidden");
        Shows(Play("exit"), "The game is closed");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void Music()
    {
        Shows(Play("music 1"), "Music clip: clip2", "Music plays clip2");
        Assert.DoesNotContain("clip:", Play("music 3"));
    }

    [Fact]
    public void Volume()
    {
        Shows(Play("volume 0.2"), "Music volume: 0.2");
    }

    [Fact]
    public void DuelWon()
    {
        Play("start");
        Assert.DoesNotContain("Draw", Play("space", 3.9f));
        // Waits up to three seconds for the strike to be printed, so the next space counts as a
        // draw after the signal.
        Play("", 3f, "strike");
        Shows(Play("space"), "Player: Draw", "Clock plays shot", "Enemy: EnemyDeath", "Fader: FadeIn", "Score: Enemies defeated: 1");
        var next = Play("", 1.52f);
        Shows(next, "Enemy: NewEnemy", "Player: GoIdle", "Fader: FadeOut");
        Assert.DoesNotContain("EnemyDraw", next);
        Shows(Play("", 6f, "strike"), "Clock plays strike");
    }

    [Fact]
    public void DuelLost()
    {
        Shows(Play("start"), "Score: Enemies defeated: 0");
        var lost = Play("", 8f, "Player: Death");
        Shows(lost, "Clock plays strike", "Enemy: EnemyDraw", "Clock plays shot", "Player: Death");
        Assert.DoesNotContain("Score", lost);
    }

    [Fact]
    public void Pause()
    {
        Play("start");
        Play("", 6f, "strike");
        var paused = Play("escape", 10f);
        Shows(paused, "Pause menu shown");
        // While the game is paused, nothing from the enemy is printed, even after space is
        // pressed.
        Assert.DoesNotContain("Enemy", paused + Play("space"));
        Shows(Play("escape", 2f, "Death"), "Pause menu hidden", "Player: Death");
    }
}
