/*
 * Plays scripted input through Program.Run and checks the status lines it prints. Play turns the
 * text into a reader, so each test picks a status by the index of the input line it follows. Carry
 * is a two-line prefix: ten frames walking right, then one frame with T held.
 */
using System.IO;
using Xunit;

public class GameTests
{
    const string Carry = "Horizontal=1 *10\nT\n";

    static string[] Play(string input)
    {
        StringWriter output = new StringWriter();
        Program.Run(new StringReader(input), output);
        // Element i is the status after input line i, and the last element is empty; where NewLine
        // is \r\n each line keeps a trailing \r, which Contains and these patterns tolerate.
        return output.ToString().Split('\n');
    }

    [Fact]
    public void CameraEasesAfterTheWalkingPlayer()
    {
        Assert.Contains("facing=0 speed=4.97 camera=(0.33,0.65)", Play("Horizontal=1 *10")[0]);
    }

    [Fact]
    public void FacesHisWayAndJumpsOnlyFromTheGround()
    {
        // Element 4 follows the second Jump, pressed while still airborne, so the player is
        // expected still off the ground and facing left.
        Assert.Matches(@"\(-0.48,0.36\) grounded=False.* facing=180", Play("Horizontal=-1 *5\nJump\n\nJump\n\n")[4]);
    }

    [Fact]
    public void ClimbsTheLadderBetweenTwoEs()
    {
        string[] lines = Play("E\nHorizontal=-1 *40\nE\nVertical=1 Horizontal=1 *5\nE\nE\nVertical=1 *30");
        Assert.Contains("climbing=False", lines[0]);
        Assert.Contains("player=(-3.99,0.36) grounded=True climbing=True platform=trigger", lines[3]);
        Assert.Contains("climbing=False platform=solid", lines[4]);
        Assert.Contains("player=(-4.00,3.41) grounded=False climbing=False platform=solid", lines[6]);
    }

    [Fact]
    public void CarriesTheHammerUntilDropped()
    {
        string[] lines = Play("T\n" + Carry + "Horizontal=1 *5\nA\nHorizontal=-1 *5\nHorizontal=1 *50\nHorizontal=-1 *4\nT");
        Assert.Contains("hammer=(4.00,0.00)", lines[0]);
        Assert.Contains("hammer=(2.35,0.30)", lines[3]);
        Assert.Matches(@"player=\(1.13,.* hammer=\(2.41,0.30\)", lines[5]);
        Assert.Matches(@"player=\(5.67,.* facing=180 .* hammer=\(4.67,0.30\)", lines[8]);
    }

    [Fact]
    public void FourHitsInContactBreakTheBoxThenTheServer()
    {
        string[] lines = Play(Carry + "Horizontal=1 *70\nMouse1 *2\n *150\nHorizontal=-1 *30\nHorizontal=1 *30\nMouse1 *3\n *150\nMouse1\n *150\nHorizontal=1 *50\nMouse1 *4\n\n");
        Assert.Contains("box=True", lines[8]);
        Assert.Matches("box=False.*servBroken=False", lines[10]);
        Assert.Matches("serv=False.*servBroken=True", lines[13]);
    }

    [Fact]
    public void TeleportLeadsToTheOtherSceneWithTheHammerBeside()
    {
        // Carry takes two elements, so element 2 follows the long walk onto the teleport, and
        // element 3 is the first status in Level2.
        string[] lines = Play(Carry + "Horizontal=1 *160\nHorizontal=1 *12");
        Assert.Contains("hammer=hidden", lines[2]);
        Assert.Matches(@"^Level2 player=\(-7.15,0.00\) .* hammer=\(-7.00,0.00\) box=True serv=True door=True", lines[3]);
    }

    [Fact]
    public void DoorIsGoneInASceneStartedAfterTheServerBroke()
    {
        Assert.Matches("^Level2 .* door=False", Play(Carry + "Horizontal=1 *120\nMouse1 *4\n *150\nHorizontal=1 *50")[5]);
    }
}
