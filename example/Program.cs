using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 2 && words[0] == "wait")
            {
                // Engine.Run turns seconds into a rounded count of 60 Hz frames, so "wait 1.5"
                // steps 90 frames; the invariant culture makes a dot the decimal separator.
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            }
            else if (words.Length < 2 || !Click(words[0], words[1], words.Skip(2).Select(word => (object)int.Parse(word)).ToArray()))
            {
                Console.WriteLine("unknown: " + line);
            }
            Print();
        }
    }

    public static void Start()
    {
        Engine.Reset();
        Engine.scenes["MENU"] = Menu;
        Engine.scenes["GAME"] = Game;
        SceneManager.LoadScene("MENU");
        Engine.Step();
    }

    /// <summary>
    /// Takes the first active object with that name and calls the first of its MonoBehaviours that
    /// has a public method with exactly these argument types. It then runs one frame so that
    /// destruction and scene loads requested by the call take effect before it returns true.
    /// </summary>
    public static bool Click(string name, string method, params object[] arguments)
    {
        GameObject target = GameObject.Find(name);
        foreach (MonoBehaviour behaviour in target == null ? new MonoBehaviour[0] : target.GetComponents<MonoBehaviour>())
        {
            MethodInfo button = behaviour.GetType().GetMethod(method, arguments.Select(argument => argument.GetType()).ToArray());
            if (button != null)
            {
                button.Invoke(behaviour, arguments);
                Engine.Step();
                return true;
            }
        }
        return false;
    }

    static void Print()
    {
        Console.WriteLine("scene " + Engine.scene);
        foreach (Image image in UnityEngine.Object.FindObjectsOfType<Image>())
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0}: {1} at {2:0.00}, {3:0.00}", image.gameObject.name, image.sprite?.name, image.transform.position.x, image.transform.position.y));
        }
        Console.WriteLine("cursor visible " + Cursor.visible + ", " + Cursor.lockState);
    }

    static void Menu()
    {
        new GameObject("GameManager").AddComponent<GameManager>();
    }

    static void Game()
    {
        new GameObject("Canvas");
        UiManager ui = new GameObject("UiManager").AddComponent<UiManager>();
        GameObject[] toolbars = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            toolbars[i] = Window("Toolbar" + (i + 1), null, i == 0);
            Set(ui, "Image" + (i + 1), toolbars[i].GetComponent<Image>());
        }
        Set(ui, "Windobe", Art("Windobe"));
        Set(ui, "Moc", Art("Moc"));
        Set(ui, "Pingux", Art("Pingux"));
        GameObject virus = new GameObject("VirusManager");
        Set(virus.AddComponent<ToolbarChanger>(), "Toolbararray", toolbars);
        virus.AddComponent<Invisible>();
        virus.AddComponent<Freeze>().CursorGitan = Window("CursorGitan", Art("CursorGitan"), false);
        virus.AddComponent<Screammmmm>().ScreamerObject = Window("Screamer", Art("Screamer"), false);
        Spawn spawn = new GameObject("Spawner").AddComponent<Spawn>();
        spawn.Pop = Enumerable.Range(1, 8).Select(i => Art("Ad" + i)).ToList();
        // Both pop-up prefabs are pulled out of the live object list and serve only as Instantiate
        // originals: "01" is untagged with a "Close" child, "02" is tagged End with an "Exit"
        // child, and each child carries a Closing component.
        Set(spawn, "CurrentPop", Prefab("01", null, "Untagged", "Close"));
        spawn.Unknown = Prefab("02", Art("Unknown"), "End", "Exit");
    }

    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    static GameObject Window(string name, Sprite sprite, bool active)
    {
        GameObject window = new GameObject(name);
        window.AddComponent<Image>().sprite = sprite;
        window.SetActive(active);
        return window;
    }

    static GameObject Prefab(string name, Sprite sprite, string tag, string button)
    {
        GameObject window = Window(name, sprite, true);
        window.tag = tag;
        window.AddComponent<PopUp>();
        new GameObject(button).AddComponent<Closing>().transform.SetParent(window.transform);
        Engine.Prefab(window);
        return window;
    }

    static void Set(object target, string field, object value)
    {
        // Finds only a non-public instance field on the target's runtime type; a wrong name makes
        // GetField return null and the call throw.
        target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
    }
}
