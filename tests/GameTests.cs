/*
 * Drives Game.Play with scripted input and checks the status line it returns. The constructor
 * deletes the saved preferences file, queues scene 0 and plays one empty frame, so each test
 * starts on a freshly built scene. Play splits its argument on newlines, plays one frame per piece
 * and keeps only the last status, so a blank piece is an idle frame.
 */
using System.Linq;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's state is static: one class, each test on a fresh scene.
public class GameTests
{
    public GameTests()
    {
        System.IO.File.Delete("PlayerPrefs.txt");
        SceneManager.scenes = new System.Action[] { Game.Scene };
        SceneManager.LoadScene(0);
        Game.Play("");
    }

    static string Play(string lines) => lines.Split('\n').Select(Game.Play).ToArray().Last();

    [Fact]
    public void ClickWalksThereUnlessAttacking()
    {
        // Six frames of 3.5 × 0.1 = 0.35 cover 2.1 of the √5 ≈ 2.24 to (2, 0, 1), giving (1.88,
        // 0.94).
        Assert.StartsWith("player (1.88, 0.00, 0.94)", Play("click 2 1\n\n\n\n\n"));
        Assert.StartsWith("player (2.00, 0.00, 1.00)", Play("\nhit\nclick -2 0\n\n"));
    }

    [Fact]
    public void KeysMoveAndTurn()
    {
        Assert.StartsWith("player (0.35, 0.00, 0.00) heading 90 ", Play("d"));
        // One keyed step of 0.35 along the diagonal adds about 0.25 to both x and z; the blank
        // frame adds nothing.
        Assert.StartsWith("player (0.60, 0.00, 0.25) heading 45 ", Play("w d\n"));
    }

    [Fact]
    public void CameraFollows() => Assert.Contains("camera (0.00, 10.00, -0.35)", Play("s"));

    [Fact]
    public void StrikeHitsWithinReach()
    {
        Assert.Contains("(0.00, 10.00, 1.50) enemy 100.0", Play("click 0 1.5\n\n\n\n\nhit\n\n\n\n\n"));
        Play("w\nhit\n\n\n\n\n");
        Assert.InRange(Game.enemyHealth.maxHealth, 85, 95);
    }

    [Fact]
    public void EnemyStrikesBack()
    {
        Assert.Contains("health 100 ", Play("w\nw\nw\nw\nw\nhit\n\n\n\n\n\n\n\n\n"));
        Play("");
        Assert.InRange(Game.playerHealth.maxHealth, 85, 95);
    }

    [Fact]
    public void CanvasRoundsHealth()
    {
        Game.playerHealth.maxHealth = 42.6f;
        Assert.Contains(" health 43 ", Play(""));
    }

    [Fact]
    public void DeadEnemyStaysDownAndDeadPlayerRestarts()
    {
        Game.enemyHealth.maxHealth = -3;
        Assert.Contains("health 100 camera (0.00, 10.00, 1.75) enemy 0.0 dead", Play("w\nw\nw\nw\nw\nhit\n\n\n\n\n\n\n\n\n\n"));
        Game.playerHealth.maxHealth = -3;
        Assert.Contains("health 100 camera (0.00, 10.00, 0.00) enemy 100.0", Play("\n"));
    }

    [Fact]
    public void QuestShowsNearNpc()
    {
        // Eleven steps west reach x = -3.85, within 1 of the NPC at x = -4; three steps back leave
        // the player 1.2 away, which ends the touch.
        Assert.EndsWith(" quest: Bring me the enemy's sword.", Play("a\na\na\na\na\na\na\na\na\na\na"));
        Assert.DoesNotContain("quest", Play("d\nd\nd"));
    }

    [Fact]
    public void F5SavesPosition()
    {
        Play("d\nF5");
        SceneManager.LoadScene(0);
        Assert.StartsWith("player (0.35, 0.00, 0.00)", Play(""));
    }
}
