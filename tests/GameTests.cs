using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    static Spawn Play(int diff)
    {
        Program.Start();
        Program.Click("GameManager", "ButtonDiff", diff);
        Engine.Run(1.2f);
        return GameObject.Find("Spawner").GetComponent<Spawn>();
    }

    static GameObject[] Windows(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<PopUp>().Select(p => p.gameObject).Where(o => o.name == name).ToArray();
    }

    static string[] Shown(string prefix)
    {
        return UnityEngine.Object.FindObjectsOfType<Image>().Select(i => i.gameObject.name).Where(n => n.StartsWith(prefix)).ToArray();
    }

    /// <summary>
    /// Returns how many frames pass between two rises of spawn.Count. The first round only waits
    /// for the next rise, so the second round starts right after one; each round gives up after 600
    /// frames. For example, 120 means a two-second gap.
    /// </summary>
    static int Interval(Spawn spawn)
    {
        int frames = 0;
        for (int round = 0; round < 2; round++)
        {
            int count = spawn.Count;
            for (frames = 0; spawn.Count == count && frames < 600; frames++)
            {
                Engine.Step();
            }
        }
        return frames;
    }

    /// <summary>
    /// One slot per virus effect: toolbar swapping, hidden cursor, cursor freeze (a lock or an
    /// active CursorGitan window) and an active Screamer window.
    /// </summary>
    static bool[] Effects()
    {
        return new[]
        {
            GameObject.Find("VirusManager").GetComponent<ToolbarChanger>().Activation,
            !Cursor.visible,
            Cursor.lockState == CursorLockMode.Locked || GameObject.Find("CursorGitan") != null,
            GameObject.Find("Screamer") != null
        };
    }

    [Fact]
    public void PickingADifficultyLoadsGameAndKeepsGameManager()
    {
        Program.Start();
        GameObject manager = GameObject.Find("GameManager");
        Program.Click("GameManager", "ButtonDiff", 1);
        Assert.Equal("GAME", Engine.scene);
        Assert.Same(manager, GameObject.Find("GameManager"));
        // Clicking difficulty 1 is expected to store 2.
        Assert.Equal(2, manager.GetComponent<GameManager>().Currentdiff);
    }

    [Theory]
    [InlineData(0, "Windobe", 120, 114, 108)]
    [InlineData(1, "Moc", 102, 96, 90)]
    [InlineData(2, "Pingux", 84, 78, 72)]
    public void DifficultySetsToolbarsAndIntervalThatDropsAt50And100(int diff, string os, int frames, int after50, int after100)
    {
        Spawn spawn = Play(diff);
        UiManager ui = GameObject.Find("UiManager").GetComponent<UiManager>();
        for (int i = 1; i <= 4; i++)
        {
            Image toolbar = (Image)typeof(UiManager).GetField("Image" + i, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ui);
            Assert.Equal(os, toolbar.sprite.name);
        }
        Assert.Equal(frames, Interval(spawn));
        // Calls Respawn once for each step from the current Count up to 49. Interval's first round
        // then waits for the spawn that makes 50, so the gap measured is the one at 50. Each
        // threshold cuts six frames, a tenth of a second.
        for (int i = spawn.Count; i < 49; i++)
        {
            spawn.Respawn();
        }
        Assert.Equal(after50, Interval(spawn));
        for (int i = spawn.Count; i < 99; i++)
        {
            spawn.Respawn();
        }
        Assert.Equal(after100, Interval(spawn));
    }

    [Fact]
    public void FloodOpensElevenPopUpsQuicklyThenOneAnIntervalWithFreshAdsUnderCanvas()
    {
        Spawn spawn = Play(0);
        // Twelve live "01" windows against a Count of eleven; the next spawn is expected only in
        // the 0.1 s after a further 1.9 s.
        Assert.Equal(12, Windows("01(Clone)").Length);
        Assert.Equal(11, spawn.Count);
        Engine.Run(1.9f);
        Assert.Equal(11, spawn.Count);
        Engine.Run(0.1f);
        GameObject[] windows = Windows("01(Clone)");
        Assert.Equal(13, windows.Length);
        Assert.Equal(12, spawn.Count);
        Assert.All(windows, w => Assert.Same(GameObject.Find("Canvas").transform, w.transform.parent));
        Assert.All(windows, w => Assert.InRange(w.transform.position.x, -4f, 4f));
        Assert.All(windows, w => Assert.InRange(w.transform.position.y, -1.5f, 1.5f));
        // Every run of eight consecutive windows, in creation order, must show eight different ad
        // sprites.
        for (int i = 0; i + 8 <= windows.Length; i++)
        {
            Assert.Equal(8, windows.Skip(i).Take(8).Select(w => w.GetComponent<Image>().sprite).Where(s => s != null).Distinct().Count());
        }
    }

    [Fact]
    public void ClosingAPopUpRemovesItsWindowAndLowersCount()
    {
        Spawn spawn = Play(0);
        // Find returns the first live "Close", the child of the earliest window, and Click acts on
        // that same object.
        GameObject window = GameObject.Find("Close").transform.parent.gameObject;
        Program.Click("Close", "OnClick");
        Assert.DoesNotContain(window, Windows("01(Clone)"));
        Assert.Equal(11, Windows("01(Clone)").Length);
        Assert.Equal(10, spawn.Count);
    }

    [Fact]
    public void RespawnButtonOpensOneMorePopUpAtOnce()
    {
        Spawn spawn = Play(0);
        Program.Click("01(Clone)", "Respawn");
        Assert.Equal(13, Windows("01(Clone)").Length);
        Assert.Equal(12, spawn.Count);
    }

    [Fact]
    public void TrapButtonOpensUnknownWindowAndClosingTheLastOneGoesToMenu()
    {
        Spawn spawn = Play(0);
        Program.Click("01(Clone)", "Respawn2");
        Program.Click("01(Clone)", "Respawn2");
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("End").Length);
        Assert.Equal(13, spawn.Count);
        // The scene stays GAME while another End-tagged window is live; closing the last one loads
        // MENU within Click's frame.
        Program.Click("Exit", "End");
        Assert.Equal("GAME", Engine.scene);
        Assert.Single(Windows("02(Clone)"));
        Program.Click("Exit", "End");
        Assert.Equal("MENU", Engine.scene);
    }

    [Fact]
    public void VirusEffectsStrikeOneAtATimeNeverTwiceInARowAndEndByThemselves()
    {
        Spawn spawn = Play(2);
        // With the spawn coroutine stopped, the Respawn calls below decide which Count each round
        // reaches.
        spawn.StopCoroutine("Spawner");
        int last = -1;
        // Thirteen rounds at Count 15, 25, … 135. Each round waits up to 60 frames for an effect
        // and steps once more. It then expects exactly one effect, different from the previous
        // round's, and none after 3.2 s.
        for (int check = 15; check <= 135; check += 10)
        {
            for (int i = spawn.Count; i < check; i++)
            {
                spawn.Respawn();
            }
            for (int frame = 0; frame < 60 && !Effects().Contains(true); frame++)
            {
                Engine.Step();
            }
            Engine.Step();
            bool[] effects = Effects();
            Assert.Single(effects, true);
            Assert.NotEqual(last, System.Array.IndexOf(effects, true));
            last = System.Array.IndexOf(effects, true);
            Engine.Run(3.2f);
            Assert.DoesNotContain(true, Effects());
        }
    }

    [Fact]
    public void EffectsSwitchedOffEndAtOnceAndSwapsStopAfterTwoSeconds()
    {
        Play(0);
        GameObject virus = GameObject.Find("VirusManager");
        virus.GetComponent<Freeze>().FreezeOn();
        virus.GetComponent<Invisible>().VisibleOn();
        Engine.Step();
        virus.GetComponent<Freeze>().FreezeOff();
        virus.GetComponent<Invisible>().VisibleOff();
        Assert.DoesNotContain(true, Effects());
        virus.GetComponent<ToolbarChanger>().on();
        Engine.Run(1.6f);
        // After 1.6 s only Toolbar2 is shown, and it still is three seconds later, so the swapping
        // has stopped.
        Assert.Equal(new[] { "Toolbar2" }, Shown("Toolbar"));
        Engine.Run(3f);
        Assert.Equal(new[] { "Toolbar2" }, Shown("Toolbar"));
    }

    [Fact]
    public void EndButtonShutsDownOnlyWithEveryPopUpClosed()
    {
        Play(0);
        // Closes eleven of the twelve windows; OnClickEnd with one still open must not open the
        // "02" window.
        for (int i = 1; i < 12; i++)
        {
            Program.Click("Close", "OnClick");
        }
        Program.Click("UiManager", "OnClickEnd");
        Assert.Empty(Windows("02(Clone)"));
        Program.Click("Close", "OnClick");
        Program.Click("UiManager", "OnClickEnd");
        Engine.Run(3f);
        Assert.Empty(Windows("01(Clone)"));
        Assert.Single(Windows("02(Clone)"));
        Program.Click("Exit", "End");
        Assert.Equal("MENU", Engine.scene);
    }
}
