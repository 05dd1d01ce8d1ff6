/*
 * Each test drives a freshly built game through Program's command words and checks it through
 * Named, Shown, Y and Text. The engine's object list and quit flag are static, so the constructor
 * clears quit and rebuilds the game: the menu, then retry into scene 1, then start. It then
 * switches off the starting cloud's hitbox, so that trigger is seen only in the landing test,
 * which switches it back on. Spawn copies one of the generator's templates: 0 is the plain cloud,
 * 1 the moving platform and 2 the fragile cloud.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;

public class GameTests {
    static Transform Player => GameObject.Find("player").transform;
    static Rigidbody2D Body => Player.GetComponent<Rigidbody2D>();
    static GameObject Spawn(int obstacle, float x, float y) =>
        GameObject.Instantiate(Named("obstaclehitbox").GetComponent<obstacleGenerator>().obstacles[obstacle], new Vector3(x, y), Quaternion.identity);

    public GameTests() {
        Engine.quit = false;
        SceneManager.build = Build;
        SceneManager.LoadScene(0);
        Do("retry");
        Do("start");
        Named("hitbox").SetActive(false);
    }

    [Fact]
    public void GameOpensFrozenWithTheUiHiddenAndPausesAndResumes() {
        Do("retry");
        Assert.True(Time.timeScale == 0 && !Shown("score"));
        Do("pause");
        Assert.True(Time.timeScale == 0 && Shown("pauseWindow"));
        Do("resume");
        Assert.True(Time.timeScale == 1 && !Shown("pauseWindow") && Shown("score"));
    }

    [Fact]
    public void PlayerIsPushedUpFromTheCloudAndFallsBack() {
        bool pushed = false, back = false;
        // 150 steps of 0.02 s give the player 3 s. "back" needs a push above 20 first and then a
        // return to the resting height of 1 on the starting cloud.
        for (int i = 0; i < 150; i++, Do("wait 0.02")) {
            back |= pushed && Y("player") == 1;
            pushed |= Body.velocity.y > 20;
        }
        Assert.True(back);
    }

    [Fact]
    public void SteeringMovesAndFlipsThePlayer() {
        Do("right 0.5");
        // Half a second is 25 steps, so an x above 4 means more than 8 units a second.
        Assert.True(Player.position.x > 4 && Player.localScale.x == -1);
    }

    [Fact]
    public void DashPushesUpWhileTheBarLastsAndRefillsAfterThreeSeconds() {
        Do("jump 0.5");
        Assert.True(Body.velocity.y == 15 && Shown("dashBar"));
        Do("jump 1");
        Assert.True(Player.GetComponent<playerMovement>().dash == 0 && Body.velocity.y != 15);
        Do("wait 3.9");
        Assert.InRange(Player.GetComponent<playerMovement>().dash, 5, 8);
    }

    [Fact]
    public void CameraAndWallsKeepLevelWithThePlayer() {
        Do("wait 0.7");
        Assert.True(Y("player") > 3 && Y("camera") == Y("player") + 1 && Y("leftWall") == Y("player"));
    }

    [Fact]
    public void LavaClimbsFasterFromAfarDestroysWhatItTouchesAndShowsTheScoreOnThePlayer() {
        // Started at y -10, the lava climbs 3.6 in 0.6 s, which is 6 a second; from y -100 it
        // climbs 4.76, about 7.9 a second.
        foreach (var (from, climb) in new[] { (-10f, 3.6f), (-100f, 4.76f) }) {
            Named("lava").transform.position = new Vector3(0, from);
            Do("wait 0.6");
            Assert.Equal(from + climb, Y("lava"), 0.01f);
        }
        // The cloud sits inside the lava's 10-high trigger, which reaches 5 above its centre.
        var cloud = Spawn(0, 0, Y("lava") + 3);
        Do("wait 0.04");
        Named("lava").transform.position = Player.position;
        Do("wait 0.1");
        Assert.True(!cloud && Shown("gameOver") && Text("finalScore") == Text("score"));
    }

    [Fact]
    public void CloudsSpawnOneOfTheFiveFoodsOneTimeInThreeAndEatingItScores() {
        // Sixty clouds far to the right keep the starting cloud's food out of the count. At one in
        // three the count would be about 20, with room left for chance.
        for (int i = 0; i < 60; i++) Spawn(0, 100 + 5 * i, 50);
        Do("wait 0.1");
        var foods = Engine.objects.FindAll(g => g.CompareTag("Comida") && g.transform.position.x > 99);
        Assert.InRange(foods.Count, 6, 40);
        // Food is expected one unit above its cloud, at y 51.
        Assert.All(foods, f => Assert.Matches("^(Almondega|gelatina|Pote|Sorvete|Torta) 51$", $"{f.name} {f.transform.position.y}"));
        var score = int.Parse(Text("score"));
        foods[0].transform.position = Player.position;
        Do("wait 0.1");
        Assert.True(!foods[0] && Text("score") == $"{score + 1}");
    }

    [Fact]
    public void LandingOnACloudMakesOneObstacleHigherOnlyOnce() {
        Named("hitbox").SetActive(true);
        Do("wait 2.2");
        Assert.InRange(Assert.Single(Engine.objects, g => g.transform.parent == null && g.transform.position.y == 9.5f).transform.position.x, -8, 7);
    }

    [Fact]
    public void MovingPlatformGoesBetweenItsEndsCarryingPlayerAndFood() {
        // The deck is the moving platform's "platform" child. The 1-wide food at x 1.5 overlaps
        // the deck's 3 by 2 trigger.
        var deck = Spawn(1, 0, 0).transform.Find("platform");
        var food = GameObject.Instantiate((GameObject)Resources.Load("Pote", typeof(GameObject)), new Vector3(1.5f, 1), Quaternion.identity).transform;
        Do("wait 0.2");
        Assert.True(deck.position.x > 0.3f && Player.parent == deck && food.parent == deck);
        Do("wait 1");
        Assert.True(Player.parent == null && deck.position.x > 2 && deck.position.x < 2.8);
    }

    [Fact]
    public void CloudsLetThePlayerThroughFromBelowAndHoldItFromAbove() {
        // The cloud sits one unit above the player, so the player starts inside it. Standing on it
        // means y = 2 + (1 + 1) / 2 = 3.
        var box = Spawn(0, 0, 2).GetComponent<BoxCollider2D>();
        Do("wait 0.1");
        Assert.True(box.isTrigger);
        Body.velocity = new Vector2(0, 17);
        bool stood = false;
        for (int i = 0; i < 75; i++, Do("wait 0.02")) stood |= Y("player") == 3 && Body.velocity.y == 0 && !box.isTrigger;
        Assert.True(stood);
    }

    [Fact]
    public void FragileCloudFadesAndIsGoneTwoSecondsAfterTheTouch() {
        var cloud = Spawn(2, 0, 4);
        Do("wait 1");
        Assert.True(cloud && cloud.GetComponent<Animator>().trigger == "fade");
        Do("wait 2");
        Assert.False(cloud);
    }

    [Fact]
    public void MuteAndQuit() {
        Do("mute");
        Assert.True(Named("music").GetComponent<AudioSource>().mute);
        Do("mute");
        Do("quit");
        Assert.True(!Named("music").GetComponent<AudioSource>().mute && Engine.quit);
    }

    [Fact]
    public void PlayLoadsTheGameBehindTheLoadingScreenAndRetryStartsAfresh() {
        // Moving the lava onto the player ends the game before retry is checked.
        Named("lava").transform.position = Player.position;
        Do("wait 0.1");
        Do("retry");
        Assert.True(Y("player") == 1 && !Shown("gameOver") && Y("lava") == -30);
        Do("menu");
        Do("play");
        Assert.True(GameObject.Find("player") == null && Shown("loading"));
        Do("wait 0.04");
        Assert.True(Time.timeScale == 0 && Shown("startWindow"));
    }
}
