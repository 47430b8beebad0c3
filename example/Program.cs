// Does the engine's part: lays out the scenes, runs frames, turns typed lines into keys and clicks.
using System.Diagnostics;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Console.ReadLine runs on a background task so frames keep running while no line has been
    /// typed. A null line, which ReadLine gives at the end of input, ends the loop.
    /// </summary>
    public static void Main()
    {
        Load();
        var reading = Task.Run(Console.ReadLine);
        var clock = Stopwatch.StartNew();
        while (!Application.quitRequested)
        {
            // Gives about 60 frames a second. The stopwatch is restarted after each frame, so
            // Frame gets the real seconds since the previous frame, sleep included.
            Thread.Sleep(16);
            // A key counts as pressed only in the one frame right after its line arrives.
            var key = KeyCode.None;
            if (reading.IsCompleted)
            {
                if (reading.Result == null)
                    break;
                key = Type(reading.Result);
                reading = Task.Run(Console.ReadLine);
            }
            Engine.Frame((float)clock.Elapsed.TotalSeconds, key);
            clock.Restart();
        }
    }

    public static void Load()
    {
        // The array position is the build index, so LoadScene(0) builds Menu and index 1 builds
        // Duel.
        SceneManager.scenes = [Menu, Duel];
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Only the first word picks the action; for volume and music the last word is the number, so
    /// "volume 0.2" sets 0.2. Space and escape come back as keys for the coming frame, while the
    /// other words call handlers directly and return None. A handler missing from the current
    /// scene, an unparsable number or an unknown or empty word does nothing.
    /// </summary>
    public static KeyCode Type(string line)
    {
        var words = line.Split(' ');
        var menu = Find<MenuButtons>();
        switch (words[0])
        {
            case "space": return KeyCode.Space;
            case "escape": return KeyCode.Escape;
            case "start": menu?.StartPressed(); break;
            case "settings": menu?.SettingsPressed(); break;
            case "credits": menu?.CreditsPressed(); break;
            case "back": menu?.BackPressed(); break;
            case "exit": menu?.ExitPressed(); break;
            case "pause": Find<PauseButton>()?.Pause(); break;
            case "volume" when float.TryParse(words[^1], out var volume):
                Find<Volume>()?.SetVolume(volume);
                break;
            case "music" when int.TryParse(words[^1], out var index) && Find<Dropdown>() is { } dropdown:
                dropdown.dropdown.value = index;
                dropdown.MusicSelector();
                break;
        }
        return KeyCode.None;
    }

    /// <summary>
    /// Searches only the current scene's behaviours, because loading a scene clears the list, and
    /// gives the first match or null.
    /// </summary>
    static T Find<T>() => Engine.behaviours.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Writes a private instance field by name. A misspelt name makes GetField return null, and
    /// then this call throws.
    /// </summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>
    /// The settings and credits panels start inactive. The dropdown, audio source and volume
    /// control share one Music object.
    /// </summary>
    static void Menu()
    {
        var menu = new GameObject("Menu").AddComponent<MenuButtons>();
        Set(menu, "menu", menu.gameObject);
        Set(menu, "settingsMenu", new GameObject("Settings", false));
        Set(menu, "creditsMenu", new GameObject("Credits", false));
        var music = new GameObject("Music");
        var dropdown = music.AddComponent<Dropdown>();
        dropdown.audioSrc = music.AddComponent<AudioSource>();
        music.AddComponent<Volume>();
        dropdown.dropdown = new GameObject("Music choice").AddComponent<TMP_Dropdown>();
        dropdown.clip1 = new AudioClip { name = "clip1" };
        dropdown.clip2 = new AudioClip { name = "clip2" };
        dropdown.clip3 = new AudioClip { name = "clip3" };
    }

    /// <summary>
    /// Private fields are filled through Set and public ones directly. The clock object carries the
    /// game, its audio source and the pause button, and the pause menu starts hidden.
    /// </summary>
    static void Duel()
    {
        var clock = new GameObject("Clock");
        var game = clock.AddComponent<ProntiAMorireGame>();
        Set(game, "clockArrowMinutes", new GameObject("Minute hand"));
        Set(game, "clockArrowHours", new GameObject("Hour hand"));
        Set(game, "audioSrc", clock.AddComponent<AudioSource>());
        game.playerAnim = new GameObject("Player").AddComponent<Animator>();
        game.enemy = new GameObject("Enemy");
        game.enemyAnim = game.enemy.AddComponent<Animator>();
        game.faderAnim = new GameObject("Fader").AddComponent<Animator>();
        game.scoreText = new GameObject("Score").AddComponent<TextMeshProUGUI>();
        game.strike = new AudioClip { name = "strike" };
        game.shot = new AudioClip { name = "shot" };
        clock.AddComponent<PauseButton>().pauseMenuUI = new GameObject("Pause menu", false);
    }
}
