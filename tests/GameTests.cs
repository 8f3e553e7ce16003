/*
 * Xunit tests drive the game through the engine stub, stepping Time.Frame and reading the scene
 * back. The constructor empties the scene list, but Time.frame, Application.loadedLevelName and
 * the GameManager arrays are static and carry over between tests.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    public GameTests() => GameObject.scene.Clear();

    [Fact]
    public void SplashFadesInThenLoadsHome()
    {
        var renderer = new GameObject("Logo").AddComponent<MeshRenderer>();
        renderer.gameObject.AddComponent<FadeLoog>().djingle = new AudioClip();
        Time.Frame();
        Assert.Equal(0, renderer.material.color.a);
        // The cap of 1000 frames, ten seconds of stub time, keeps a splash that never loads Home
        // from hanging the test.
        for (int frame = 0; frame < 1000 && Application.loadedLevelName != "Home"; frame++)
        {
            Time.Frame();
        }
        Assert.Equal("Home", Application.loadedLevelName);
        Assert.True(renderer.material.color.a >= 1);
    }

    [Fact]
    public void MenuShowsProgressAndLocks()
    {
        GameManager.levelStars[0] = "3";
        GameManager.levelTimes[0] = 125;
        new GameObject("Menu").AddComponent<MenuCreator>();
        // One frame gives the stub its first RunFrame, where it calls Start, before the scene is
        // searched.
        Time.Frame();
        Assert.Equal(new Vector3(20, 0.5f, -5), GameObject.Find("8").transform.position);
        // 125 seconds shows as 02:05, two minutes and five seconds.
        Assert.Equal("02:05", GameObject.Find("1/TimeText").GetComponent<TextMesh>().text);
        Assert.Equal(2, GameObject.Find("1/Stars/TP Sprite").GetComponent<TPSprite>().anim.currentFrame);
        Assert.False(GameObject.Find("2/TimeText").activeSelf);
        Assert.True(GameObject.Find("2/Locked").activeSelf);
        Assert.False(GameObject.Find("2/2").GetComponent<BtGUi>().enabled);
    }

    [Fact]
    public void ButtonLoadsOnlyAnOpenLevel()
    {
        new GameObject("Menu").AddComponent<MenuCreator>();
        Time.Frame();
        GameObject.Find("2/2").GetComponent<BtGUi>().OnMouseUpAsButton();
        Assert.NotEqual("2", Application.loadedLevelName);
        GameObject.Find("1/1").GetComponent<BtGUi>().OnMouseUpAsButton();
        Assert.Equal("1", Application.loadedLevelName);
    }
}
