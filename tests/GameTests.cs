/*
 * Drives the example host through whole games with xUnit, checking state straight from
 * GameObject.all and the components rather than from the printed output. Most tests start with
 * Play, which reloads the menu through Begin, clicks Start then Ready to reach the game scene,
 * runs the given commands and returns the Bird. Begin clears objects and repeats, but Time.time
 * keeps counting from one test to the next.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    static GameObject Play(params string[] commands)
    {
        Program.Begin();
        Program.Command("click Start");
        Program.Command("click Ready");
        foreach (string command in commands)
        {
            Program.Command(command);
        }
        return GameObject.Find("Bird");
    }

    static float X(string name) => GameObject.Find(name).transform.position.x;

    [Fact]
    public void MenuButtonsLeadToTheGameAndBack()
    {
        Program.Begin();
        // Ready pressed before Start must leave the game scene unloaded.
        Program.Command("click Ready");
        Assert.Null(GameObject.Find("Bird"));
        Assert.NotNull(Play());
        Program.Command("click Menu");
        Assert.NotNull(GameObject.Find("StartCanvas"));
    }

    [Fact]
    public void FlapLiftsTheBirdUntilItFalls()
    {
        Animator animator = Play("wait 1", "space").GetComponent<Animator>();
        // The space frame also applies one step of gravity, -0.1962, after Update, so the range
        // covers the flap minus that step.
        Assert.InRange(animator.GetComponent<Rigidbody2D>().velocity.y, 3.39f, 4.19f);
        Assert.True(animator.GetBool("IsClick"));
        Program.Command("wait 1");
        Assert.False(animator.GetBool("IsClick"));
        Program.Command("mouse");
        Assert.True(animator.GetBool("IsClick"));
    }

    [Fact]
    public void CrashEndsTheGameAndStopsEverything()
    {
        Animator animator = Play("wait 1", "hit Pipe").GetComponent<Animator>();
        GameObject canvas = GameObject.Find("GameOverCanvas");
        Assert.False(canvas.activeSelf);
        Program.Command("hit Obstacle");
        // Positions are taken after the crash, so the later space frame must leave the pipes and
        // the background where they were.
        float pipeX = X("Pipe(Clone)"), layerX = X("Background1");
        Program.Command("space");
        Assert.True(canvas.activeSelf);
        Assert.False(animator.GetBool("IsClick"));
        Assert.Equal(pipeX, X("Pipe(Clone)"));
        Assert.Equal(layerX, X("Background1"));
    }

    [Fact]
    public void ScoreCountsOnlyScoreTriggersBeforeTheCrash()
    {
        // Land triggers and a Land collision come between the two ScoreEnter triggers, and the
        // text shows one point with two digits.
        Play("enter ScoreEnter", "enter Land", "hit Land", "enter ScoreEnter");
        Assert.Equal("Score: 01", GameObject.Find("Score").GetComponent<Text>().text);
    }

    [Fact]
    public void PipesAndBackgroundScrollAndLoop()
    {
        // Thirteen seconds is 650 frames; five clones exist, and one of them is hidden.
        Play("wait 13");
        var pipes = GameObject.all.FindAll(g => g.name == "Pipe(Clone)");
        Assert.Equal(5, pipes.Count);
        var shown = pipes.FindAll(pipe => pipe.activeSelf);
        Assert.Equal(4, shown.Count);
        Assert.InRange(shown[3].transform.position.x, 5.1f, 5.3f);
        Assert.All(pipes, pipe => Assert.InRange(pipe.transform.position.y, -0.5f, 1.5f));
        // Three more seconds, 150 frames, bring the first clone back into view and the near
        // background layer to between 3.5 and 4.
        Program.Command("wait 3");
        Assert.True(pipes[0].activeSelf);
        Assert.InRange(X("Background1"), 3.5f, 4f);
    }
}
