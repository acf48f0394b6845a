// Does the engine's part for the scripts (see README.md).
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Main feeds the console to Run, and tests call Run directly with a StringReader and StringWriter.
/// </summary>
public class Program
{
    /// <summary>
    /// Shared by every scene: Run creates them once, and Build hands the same pdata and hamer to
    /// each new scene's scripts, so flags such as isServBreak outlive a scene change.
    /// </summary>
    static PlayerDatas pdata, hamer;
    static string scene;
    static GameObject player, cam, hammer, box, serv, door;
    static BoxCollider2D platform;
    static PlayerMovement pm;

    static void Main() => Run(Console.In, Console.Out);

    /// <summary>
    /// Each input line is one step: every space-separated word counts as held, words like
    /// Horizontal=1 set axes, and a word *N runs N frames (default 1) before one status line is
    /// written, e.g. "Horizontal=1 *10" gives ten frames and one line.
    /// </summary>
    public static void Run(TextReader input, TextWriter output)
    {
        pdata = new PlayerDatas();
        hamer = new PlayerDatas { spawPos = new(4, 0) };
        Build("Level1");
        for (string line; (line = input.ReadLine()) != null;)
        {
            string[] words = line.Split(' ');
            Input.pressed = words.ToHashSet();
            // Repeating an axis name on one line makes ToDictionary throw; an empty line holds
            // only the empty word and sets no axis.
            Input.axes = words.Where(w => w.Contains('=')).ToDictionary(w => w.Split('=')[0], w => float.Parse(w.Split('=')[1]));
            for (int i = words.Where(w => w.StartsWith('*')).Select(w => int.Parse(w.Substring(1))).FirstOrDefault(1); i > 0; i--)
            {
                Engine.Frame();
                // LoadScene only records a name, so the rebuild happens here, between frames, and
                // the rest of the *N frames run in the new scene.
                if (SceneManager.sceneToLoad != null)
                {
                    Build(SceneManager.sceneToLoad);
                }
            }
            output.WriteLine($"{scene} player={At(player)} grounded={pm.isGrounded} climbing={pm.isClimbing} platform={(platform.isTrigger ? "trigger" : "solid")}"
                + $" facing={player.transform.eulerAngles.y} speed={pm.animator.values["Speed"]:0.00} camera={At(cam)}"
                + $" hammer={(hammer.activeSelf ? At(hammer) : "hidden")} box={box.activeSelf} serv={serv.activeSelf} door={door.activeSelf} servBroken={pdata.isServBreak}");
        }
    }

    static string At(GameObject o) => $"({o.transform.position.x:0.00},{o.transform.position.y:0.00})";

    static GameObject Make(string tag, float x, float y, float width = 0, float height = 1, bool trigger = false)
    {
        GameObject o = new GameObject { tag = tag };
        o.transform.position = new Vector2(x, y);
        if (width > 0)
        {
            BoxCollider2D c = o.AddComponent<BoxCollider2D>();
            c.size = new(width, height);
            c.isTrigger = trigger;
        }
        return o;
    }

    /// <summary>
    /// The player sits at the origin when this runs, so x and y become offsets from it; the point
    /// then follows the player and mirrors in x when the player faces 180.
    /// </summary>
    static Transform Child(float x, float y)
    {
        Transform t = Make("", x, y).transform;
        t.parent = player.transform;
        return t;
    }

    /// <summary>
    /// Engine.Clear drops every object and the engine's started and touching sets, so each load
    /// builds the scene from nothing and its scripts get Awake and Start again on the next frame.
    /// </summary>
    static void Build(string name)
    {
        Engine.Clear();
        scene = name;
        Make("", 0, -1, 60);
        player = Make("Player", 0, 0, 1);
        pm = player.AddComponent<PlayerMovement>();
        (pm.moveSpeed, pm.jumpForce, pm.rb, pm.animator, pm.pdata) = (250, 300, player.AddComponent<Rigidbody2D>(), player.AddComponent<Animator>(), pdata);
        (pm.groundCheckLeft, pm.groundCheckRight) = (Child(-0.4f, -0.55f), Child(0.4f, -0.55f));
        hamerHolder holder = player.AddComponent<hamerHolder>();
        (holder.hamerDetect, holder.hamerHold, holder.rayDist) = (Child(0.6f, 0), Child(1, 0.3f), 1);
        cam = Make("", 0, 0);
        CameraFollow follow = cam.AddComponent<CameraFollow>();
        (follow.king, follow.timeOffset, follow.posOffset) = (player, 0.2f, new Vector3(0, 1, -10));
        // Two colliders: GetComponent returns the first, a 3.5 by 3.5 trigger; the second is a
        // solid 0.5 box.
        hammer = Make("hamer", 0, 0, 3.5f, 3.5f, true);
        hammer.AddComponent<BoxCollider2D>().size = new(0.5f, 0.5f);
        hammer.AddComponent<Rigidbody2D>();
        hamerStart smash = hammer.AddComponent<hamerStart>();
        (smash.hamer, smash.pdata) = (hamer, pdata);
        box = Make("box", 9, 0, 1);
        serv = Make("serv", 14, 0, 1);
        door = Make("", 16, 0);
        door.AddComponent<doorScript>().pdata = pdata;
        platform = Make("", -4, 1.5f, 2, 0.2f).GetComponent<BoxCollider2D>();
        Make("", -4, 0.5f, 1, 2, true).AddComponent<Ladder>().platform = platform;
        // The teleport at x 18 alternates between Level1 and Level2; any other scene name leads to
        // Level1.
        TpScean tp = Make("", 18, 0, 1, 1, true).AddComponent<TpScean>();
        (tp.sceanToLoad, tp.newPlayerPos, tp.pdata, tp.hamer) = (name == "Level1" ? "Level2" : "Level1", new Vector2(-8, 0), pdata, hamer);
    }
}
