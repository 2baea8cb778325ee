// The game, played through its start as a player types it. The engine stand-in holds static state,
// so the tests run one at a time.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Each test gets a new instance, so this writer holds that test's whole output from the menu
    /// onwards, and Play returns all of it so far.
    /// </summary>
    private readonly StringWriter output = new StringWriter();

    /// <summary>
    /// Start reloads the menu and clears the engine's objects, so each test begins at 0.00 in the
    /// menu.
    /// </summary>
    public GameTests()
    {
        Console.SetOut(output);
        Program.Start();
    }

    private string Play(params string[] lines)
    {
        foreach (var line in lines)
        {
            Program.Play(line);
        }
        return output.ToString();
    }

    private string Room(params string[] lines)
    {
        Program.Play("click Menu_start_game");
        return Play(lines);
    }

    private static int Count(string shown, string what) => Regex.Matches(shown, Regex.Escape(what)).Count;

    // The digits that E at the phone shows, in order, as the keys that type them.
    private static string[] Code(string shown) => Regex.Matches(shown, @"(\d)\(Clone\) shown").Select(digit => "Alpha" + digit.Groups[1].Value).ToArray();

    [Fact]
    public void MenuButtonsLoadTheirScenes()
    {
        // Each click runs one frame that ends in a scene load resetting the clock, so each status
        // reads 0.00.
        var shown = Play("click Credits", "click gotomenu", "click Menu_start_game");
        Assert.Contains("-- 0.00 Credits", shown);
        Assert.Contains("-- 0.00 menu", shown);
        Assert.Contains("-- 0.00 Room", shown);
    }

    [Fact]
    public void QuitFromTheMenuEndsTheProgram()
    {
        // The quit logged by Application.Quit also sets Engine.Quit, so Main stops before reading
        // the second line.
        Console.SetIn(new StringReader("click Menu_quit\nclick Menu_start_game\n"));
        Program.Main();
        Assert.Contains("0.00 quit", output.ToString());
        Assert.DoesNotContain("Room", output.ToString());
    }

    [Fact]
    public void WalkingMovesAndTurnsThePlayerUntilLetGo()
    {
        // With speed 5, "W 1" moves 50 × 0.02 × 5 = 5 along z; with LeftShift, D covers 10 along x
        // in one second; "W A 1" moves 5 along the diagonal, 3.54 on each axis, to (6.46, 8.54).
        // Each line lets its keys go at the end, hence three True and three False.
        var shown = Room("W 1", "LeftShift D 1", "W A 1");
        Assert.Contains("player (0.00, 0.00, 5.00) scale (3.00, 14.00, 3.00)", shown);
        Assert.Contains("player (10.00, 0.00, 5.00) scale (-3.00, 14.00, 3.00)", shown);
        Assert.Contains("player (6.46, 0.00, 8.54) scale (3.00, 14.00, 3.00)", shown);
        Assert.Equal(3, Count(shown, "player moving = True"));
        Assert.Equal(3, Count(shown, "player moving = False"));
    }

    [Fact]
    public void CamerasLookAtThePlayer()
    {
        // From (0, 5, -10) toward the player at the origin the main camera faces (0, -5, 10)
        // normalized, (0, -0.45, 0.89); once W has moved the player to z = 5, (0, -5, 15)
        // normalized gives (0, -0.32, 0.95).
        var shown = Room("0.02", "W 1");
        Assert.Contains("camera looks (0.00, -0.45, 0.89)", shown);
        Assert.Contains("camera looks (0.00, -0.32, 0.95)", shown);
    }

    [Fact]
    public void RoomZonesSwitchCameras()
    {
        // Each enter or exit runs one frame, so the switches fall at 0.00, 0.02 and 0.04.
        var shown = Room("enter Bedroomcam", "exit Bedroomcam", "enter Bathroomcam");
        Assert.Contains("0.00 bedroom camera on\n0.00 main camera off", shown);
        Assert.Contains("0.02 bedroom camera off\n0.02 main camera on", shown);
        Assert.Contains("0.04 bathroom camera on\n0.04 main camera off", shown);
    }

    [Fact]
    public void IntroTextChangesEveryTwoSeconds()
    {
        // Thirteen seconds is 650 frames; six changes from 2.00 to 12.00 fall two seconds apart.
        var shown = Room("13");
        Assert.Contains("2.00 intro text \"Press E to Interact\"", shown);
        Assert.Contains("12.00 intro text \"I have to find a way to help him!\"", shown);
        Assert.Equal(6, Count(shown, "intro text"));
    }

    [Fact]
    public void ChairSoundsAfterThreeSeconds()
    {
        Assert.Contains("3.00 chair sound plays", Room("4"));
    }

    [Fact]
    public void RescueTimerRunsOutOnceTheBedroomCameraIsOn()
    {
        // The slider is expected at 0.500 about ten seconds after the bedroom camera came on, and
        // the statistics scene within eleven more.
        Assert.EndsWith("timer 0.500", Room("enter Bedroomcam", "exit Bedroomcam", "9.98").TrimEnd());
        Assert.Contains("scene statistics loaded", Play("11"));
    }

    [Fact]
    public void RescueTimerWaitsForTheBedroomCamera()
    {
        Assert.EndsWith("timer 1.000", Room("enter Bathroomcam", "5").TrimEnd());
    }

    [Fact]
    public void KeyUnlocksTheDoor()
    {
        var shown = Room("enter Key", "E", "enter Door");
        Assert.Contains("key destroyed", shown);
        Assert.Contains("door unlocked = True", shown);
    }

    [Fact]
    public void DoorIgnoresEWithNeitherKeyNorExtinguisher()
    {
        Assert.DoesNotContain("door", Room("enter Door", "E"));
    }

    [Fact]
    public void NoteTogglesAtTheBookAndHidesOnLeaving()
    {
        var shown = Room("enter Book", "E", "2", "E", "2", "E", "exit Book");
        Assert.Contains("book particles destroyed", shown);
        Assert.Equal(2, Count(shown, "note shown"));
        Assert.Equal(2, Count(shown, "note bar shown"));
        Assert.Equal(2, Count(shown, "note hidden"));
    }

    [Fact]
    public void NoteWaitsForItsMinitimer()
    {
        // One second is too short for the minitimer, so the second E does not hide the note; the
        // previous test waits two seconds between presses.
        Assert.DoesNotContain("note hidden", Room("enter Book", "E", "1", "E"));
    }

    [Fact]
    public void ExtinguisherHitsTheDoorOnceASecondThenLeavesTheHand()
    {
        // The extinguisher is touched at 0.00 and taken by E at 0.02; the door is touched at 0.06,
        // and holding E for 25 frames from 0.08 hits only once, 151 to 150; after an idle second
        // the next E at 1.60 gives 149, and the hand empties one second later, at 2.60.
        var shown = Room("enter FireExtinguisher", "E", "enter Door", "E 0.5", "1", "E", "1.02");
        Assert.Contains("0.00 hit-door text shown", shown);
        Assert.Contains("0.02 fire extinguisher destroyed\n0.02 extinguisher in hand shown", shown);
        Assert.Contains("0.08 door Health = 150\n0.08 door hit triggered", shown);
        Assert.Contains("1.60 door Health = 149", shown);
        Assert.DoesNotContain("Health = 148", shown);
        Assert.Contains("2.60 extinguisher in hand hidden", shown);
        Assert.Equal(1, Count(shown, "extinguisher in hand hidden"));
    }

    [Fact]
    public void PhoneCodeCallsForHelp()
    {
        var shown = Room("enter phone", "E");
        Assert.Contains("phone note shown", shown);
        Assert.Contains("phone handle shown", shown);
        var code = Code(shown);
        Assert.Equal(4, code.Length);
        Assert.Contains("scene callwin loaded", Play(code));
    }

    [Fact]
    public void PhoneCodeStartsAgainAfterAWrongDigit()
    {
        var code = Code(Room("enter phone", "E"));
        // Maps the last digit d to d % 4 + 1, so 1 goes to 2 and 4 to 1: always another digit from
        // 1 to 4.
        string Wrong(string digit) => "Alpha" + ((digit[^1] - '0') % 4 + 1);
        // Neither a wrong first digit nor a wrong fourth after three right ones may call; the full
        // code afterwards still must.
        Assert.DoesNotContain("callwin", Play(Wrong(code[0]), code[0], code[1], code[2], Wrong(code[3])));
        Assert.Contains("scene callwin loaded", Play(code));
    }

    [Fact]
    public void EAtHimSavesHim()
    {
        var shown = Room("enter savehim", "E");
        Assert.Contains("log: Saved", shown);
        Assert.Contains("scene saved loaded", shown);
    }

    [Fact]
    public void DeathZoneEndsTheGame()
    {
        Assert.Contains("scene deathzone loaded", Room("enter deathzone"));
    }

    [Fact]
    public void EndingsReturnToTheMenuAfterTenSeconds()
    {
        var shown = Room("enter deathzone", "10");
        // The death zone loads its scene with the clock at 0; "10" runs frames 0 to 499, and the
        // menu loads on frame 500, at 10.00, which "0.02" runs.
        Assert.DoesNotContain("scene menu", shown.Substring(shown.IndexOf("deathzone loaded")));
        Assert.Contains("10.00 scene menu loaded", Play("0.02"));
    }
}
