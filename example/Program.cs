// The example: plays the host's part, as Unity's player would, for one round of the game: the menu,
// a run and the level-up pages. It begins behind the function-code screen and enters no code.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static void Main()
    {
        // Starts an empty scene named "pdkt2" with cleared input, pending calls and ad state;
        // saved values are left as they are.
        Host.Reset("pdkt2");
        Scenes.Menu();
        Host.Frame();
        Console.WriteLine($"menu: first launch, the menu opens the tutorial, scene {Host.Scene}");
        SceneManager.LoadScene("pdkt2");
        Host.Frame();
        var menu = Scenes.Menu();
        var level = GameObject.Find("level").GetComponent<levelinkt>();
        // Ten frames let the menu's scripts run before its coin, level and challenge texts are
        // read.
        Host.Frames(10);
        Console.WriteLine($"menu: back from the tutorial, coins {menu.cointext.text}, {level.levelshow.text}, challenge {level.ChallengeText.text}");
        menu.loadtopaodu();
        Host.Frame();
        Console.WriteLine($"start pressed: scene {Host.Scene}");
        Play(Scenes.Run());
        var page = Scenes.LevelUp();
        Host.Frame();
        // Each pass fades the current page out and waits 15 frames; the loop stops once an advance
        // leaves the "levelup" scene.
        while (Host.Scene == "levelup")
        {
            Console.WriteLine($"levelup: page {page.PageIndex}: {page.TitleText.text}");
            page.FadeOutAndAdvance();
            Host.Frames(15);
        }
        Console.WriteLine($"scene {Host.Scene}: back to the menu, coins {PlayerPrefs.GetInt("coin")}");
    }

    // About 20 s of the run: the road under the player, the zone's contact, D held and one jump.
    static void Play(pdall run)
    {
        var pl = run.gameObject;
        var collider = pl.GetComponent<Collider>();
        var zone = GameObject.Find("dqq").transform;
        bool inZone = false;
        for (int frame = 1; frame <= 1000; frame++)
        {
            pl.SendMessage("OnTriggerStay", collider);
            // The player touches the zone when its z lies within half the zone's z scale of the
            // zone's centre: a zone at z 10 with scale 4 covers 8 to 12.
            bool touches = Math.Abs(pl.transform.position.z - zone.position.z) < zone.localScale.z / 2;
            // OnTriggerExit goes out once, on the first frame without contact, because inZone
            // still holds the previous frame's contact.
            if (touches || inZone) zone.gameObject.SendMessage(touches ? "OnTriggerStay" : "OnTriggerExit", collider);
            inZone = touches;
            // D is held for frames 401 to 449, which is 49 frames.
            Host.SetKey(KeyCode.D, frame > 400 && frame < 450);
            var jump = run.GetComponent<JumpSkill>();
            // The jump starts before the frame runs, so the line printed after it shows the coins
            // and cost that follow.
            if (frame == 600) jump.j1begin();
            Host.Frame();
            if (frame == 600) Console.WriteLine($"jump skill: jumping {jump.IsJumping}, coins {pl.GetComponent<coiningame>().coinn}, next cost {jump.SkillCost}");
            // At 50 frames a second, this prints every 4 s: frame 200 prints "run 4 s".
            if (frame % 200 == 0)
                Console.WriteLine($"run {frame / 50} s: distance {run.DistanceLabel.text ?? "0"}, health {pl.GetComponent<Health>().xl}, " +
                    $"coins {pl.GetComponent<coiningame>().coinn}, place {pl.GetComponent<paiming>().pm}, {run.GetComponent<setting>().CountdownText.text}");
        }
        run.GetComponent<setting>().FadeAndLoadLevelUp();
        Host.Frames(3);
        Console.WriteLine($"run ended: scene {Host.Scene}, coins {PlayerPrefs.GetInt("coin")}, trophies {PlayerPrefs.GetInt("jb")}");
    }
}
