using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;

public class GameTests
{
    static BirdScript Bird => GameObject.FindObjectOfType<BirdScript>();
    static LevelLoaderScript Loader => GameObject.FindObjectOfType<LevelLoaderScript>();
    static Logic Logic => GameObject.FindObjectOfType<Logic>();
    static string Scene => SceneManager.GetActiveScene().name;
    static spawnEngine Spawner => GameObject.FindObjectOfType<spawnEngine>();

    static void Open(int scene)
    {
        Boot();
        SceneManager.LoadScene(scene);
        Type("2");
    }

    static GameObject Spawn(GameObject prefab, Vector3 at) => MonoBehaviour.Instantiate(prefab, at, Quaternion.identity);

    static GameObject Pipe(float above) => Spawn(Spawner.pipe, Bird.transform.position + new Vector3(2, above, 0));

    [Fact]
    public void MenuButtonsLoadScenesAndQuit()
    {
        Boot();
        Type("StartGame");
        Assert.Equal("Start", Loader.transition.trigger);
        Type("59");
        Assert.Equal("Menu", Scene);
        Type("2");
        Assert.Equal("Game", Scene);
        Type("LoadHGame");
        Type("62");
        Assert.Equal("Hardcore", Scene);
        Type("LoadMenu");
        Type("62");
        Assert.Equal("Menu", Scene);
        Type("QuitGame");
        Assert.True(Engine.quit);
        Boot();
        Type("escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void FpsShowsInGameScenesOnly()
    {
        Boot();
        Type("5");
        Assert.Null(Loader.display_Text.text);
        Open(1);
        Assert.Matches("^(59|60) FPS$", Loader.display_Text.text);
    }

    [Fact]
    public void SpaceFlapsOnlyWhileAlive()
    {
        Open(1);
        Type("space");
        Assert.Equal(15, Bird.birdRigidBody.velocity.y);
        Bird.birdIsAlive = false;
        Type("space");
        Assert.True(Bird.birdRigidBody.velocity.y < 15);
    }

    [Fact]
    public void PipeKillsBird()
    {
        Open(1);
        Pipe(15);
        Type("10");
        Assert.True(Logic.gameOverOverlay.activeSelf);
        Assert.False(Bird.birdIsAlive);
        Assert.Equal("Dead", Bird.gameObject.tag);
    }

    [Fact]
    public void GapsAndKiwisScore()
    {
        Open(1);
        Bird.birdRigidBody.gravityScale = 0;
        Pipe(0);
        Type("30");
        Assert.Equal("1", Logic.scoreText.text);
        var kiwi = Spawn(Spawner.kiwi, Bird.transform.position);
        Type("2");
        Assert.Equal(3, Logic.score);
        Assert.DoesNotContain(kiwi, Engine.objects);
        Bird.gameObject.tag = "Dead";
        Pipe(0);
        Type("30");
        Assert.Equal(3, Logic.score);
    }

    [Fact]
    public void RestartResetsAfterCrash()
    {
        Open(1);
        Logic.AddScore(4);
        Pipe(15);
        Type("10");
        Type("RestartGame");
        Type("2");
        Assert.Equal(0, Logic.score);
        Assert.True(Bird.birdIsAlive);
        Assert.False(Logic.gameOverOverlay.activeSelf);
    }

    [Theory]
    [InlineData(1, 15)]
    [InlineData(2, 25)]
    public void PipesAndKiwisScrollLeftUntilGone(int scene, float speed)
    {
        Open(scene);
        var moving = new[] { Spawn(Spawner.pipe, new Vector3(0, 60, 0)), Spawn(Spawner.kiwi, new Vector3(0, 90, 0)) };
        Type("60");
        Assert.All(moving, o => Assert.Equal(-speed, o.transform.position.x, 3));
        Type("150");
        Assert.All(moving, o => Assert.DoesNotContain(o, Engine.objects));
    }

    [Theory]
    [InlineData(1, new[] { 3, 8, 2, 10, 1.5f, 10, 1.4f, 12 })]
    [InlineData(2, new[] { 1, 8, 0.75f, 7.3f, 0.6f, 6.6f, 0.47f, 6 })]
    public void SpawnerSpeedsUpWithScore(int scene, float[] ratesAndOffsets)
    {
        Open(scene);
        var pipes = Engine.objects.Where(o => o.tag == "Box" && o.activeSelf);
        Type((ratesAndOffsets[0] * 60 - 5).ToString());
        Assert.Single(pipes);
        Type("10");
        Assert.Equal(2, pipes.Count());
        Assert.All(pipes, p => Assert.InRange(p.transform.position.y, -8, 8));
        Assert.Equal(scene == 1, GameObject.FindGameObjectWithTag("Kiwi") != null);
        for (var i = 0; i < 8; i += 2)
        {
            Assert.Equal(ratesAndOffsets[i], Spawner.spawnRate);
            Assert.Equal(ratesAndOffsets[i + 1], Spawner.heighOffset);
            Logic.AddScore(10);
            Type("1");
        }
    }

    [Fact]
    public void SkyFollowsScore()
    {
        Open(1);
        Type("30");
        Assert.Equal(sky[0], Camera.main.backgroundColor);
        Logic.AddScore(10);
        Type("2");
        Assert.Equal(Color.Lerp(sky[0], sky[1], 0.1f * Time.deltaTime), Camera.main.backgroundColor);
        Open(2);
        Assert.Equal(hardcoreSky[0], Camera.main.backgroundColor);
    }

    [Fact]
    public void KiwiEasterEggOnlyInGame()
    {
        Open(2);
        Type("k");
        Assert.False(Logic.kiwiParticles.isPlaying);
        Open(1);
        Type("k");
        Assert.True(Logic.kiwiParticles.isPlaying);
    }
}
