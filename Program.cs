// Plays the Unity player: builds each scene's objects and runs frames.
using UnityEngine;

var logo = new GameObject("Logo");
logo.AddComponent<MeshRenderer>();
logo.AddComponent<FadeLoog>().djingle = new AudioClip { name = "djingle" };
while (Application.loadedLevelName != "Home")
{
    Time.Frame();
}

new GameObject("Menu").AddComponent<MenuCreator>();
Time.Frame();
for (int level = 1; level <= 40; level++)
{
    var button = GameObject.Find($"{level}/{level}");
    var position = button.parent.transform.position;
    Console.WriteLine($"{level} {position.x},{position.y} {(button.GetComponent<BtGUi>().enabled ? "open" : "locked")}");
}

// A level loaded by an earlier click has unloaded the menu.
foreach (var level in args)
{
    GameObject.Find($"{level}/{level}")?.GetComponent<BtGUi>().OnMouseUpAsButton();
}
