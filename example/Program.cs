using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static Color[] sky = { new Color(0.3f, 0.7f, 0.9f), new Color(0.9f, 0.6f, 0.3f), new Color(0.5f, 0.3f, 0.6f), new Color(0.1f, 0.1f, 0.2f) };
    public static Color[] hardcoreSky = { new Color(0.6f, 0.1f, 0.1f), new Color(0.4f, 0f, 0.1f), new Color(0.2f, 0f, 0.1f), new Color(0f, 0f, 0f) };

    static void Main()
    {
        Boot();
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null; Console.WriteLine(Status()))
        {
            Type(line.Trim());
        }
    }

    public static void Boot() => Engine.Play(("Menu", Menu), ("Game", Level), ("Hardcore", Level));

    public static void Type(string line)
    {
        if (int.TryParse(line, out var frames))
        {
            for (; frames > 0; frames--)
            {
                Engine.Frame();
            }
        }
        else if (line == "space" || line == "k" || line == "escape")
        {
            Engine.Frame(line);
        }
        else
        {
            Engine.objects.ToList().ForEach(o => o.SendMessage(line));
        }
    }

    static string Status()
    {
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            return "Menu";
        }
        var logic = GameObject.FindObjectOfType<Logic>();
        var bird = GameObject.FindObjectOfType<BirdScript>().gameObject;
        var color = Camera.main.backgroundColor;
        return $"{SceneManager.GetActiveScene().name} score {logic.scoreText.text} | {GameObject.FindObjectOfType<LevelLoaderScript>().display_Text.text} | bird {(bird.tag == "Dead" ? "dead" : "alive")} y {bird.transform.position.y:0.0} | game over {(logic.gameOverOverlay.activeSelf ? "shown" : "hidden")} | sky {color.r:0.00} {color.g:0.00} {color.b:0.00}";
    }

    static GameObject Make(string name, string tag = "Untagged") => new GameObject(name) { tag = tag };

    static void Box(GameObject owner, float y, float width, float height, bool isTrigger = false)
    {
        var box = owner.AddComponent<BoxCollider2D>();
        box.offset = new Vector2(0, y);
        box.size = new Vector2(width, height);
        box.isTrigger = isTrigger;
    }

    static void Menu()
    {
        var loader = Make("Level Loader").AddComponent<LevelLoaderScript>();
        loader.transition = loader.gameObject.AddComponent<Animator>();
        loader.display_Text = loader.gameObject.AddComponent<Text>();
    }

    static void Level()
    {
        Menu();
        var background = Make("Main Camera", "MainCamera").AddComponent<BackgroundColors>();
        background.gameObject.AddComponent<Camera>().backgroundColor = sky[0];
        typeof(BackgroundColors).GetField("colors", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(background, sky);
        typeof(BackgroundColors).GetField("colorsHardcore", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(background, hardcoreSky);
        var logic = Make("Logic", "LogicScript").AddComponent<Logic>();
        logic.scoreText = logic.gameObject.AddComponent<Text>();
        logic.scoreText.text = "0";
        logic.gameOverOverlay = Make("Game Over");
        logic.gameOverOverlay.SetActive(false);
        logic.kiwiParticles = logic.gameObject.AddComponent<ParticleSystem>();
        var bird = Make("Bird", "Birdy").AddComponent<BirdScript>();
        bird.gameObject.layer = 3;
        bird.birdRigidBody = bird.gameObject.AddComponent<Rigidbody2D>();
        bird.birdRigidBody.gravityScale = 5;
        Box(bird.gameObject, 0, 1, 1);
        var pipe = Make("Pipe", "Box");
        pipe.AddComponent<MovementPipe>();
        pipe.AddComponent<triggerScript>();
        Box(pipe, 15, 3, 20);
        Box(pipe, -15, 3, 20);
        Box(pipe, 0, 1, 10, true);
        pipe.SetActive(false);
        var kiwi = Make("Kiwi", "Kiwi");
        kiwi.AddComponent<MovementKiwi>();
        kiwi.AddComponent<triggerScript>();
        Box(kiwi, 0, 1, 1, true);
        kiwi.SetActive(false);
        var spawner = Make("Spawner").AddComponent<spawnEngine>();
        spawner.transform.position = new Vector3(30, 0, 0);
        spawner.pipe = pipe;
        spawner.kiwi = kiwi;
    }
}
