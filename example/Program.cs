// The start: plays Unity's part. Builds the scene, then runs frames, taps and a thrown knife's flight line by line.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

// a child's z angle says where it stands on the circle: 0 is the lowest point, where a knife arrives
GameObject Make(string tag, GameObject parent = null, float z = 0)
{
    var g = new GameObject { tag = tag };
    g.transform.parent = parent?.transform;
    g.transform.eulerAngles = new(0, 0, z);
    // Only coins are triggers, so a thrown knife passes through them and stops at anything else.
    g.AddComponent<BoxCollider2D>().isTrigger = tag == "coin";
    return g;
}

var circle = Make("sphere");
var controller = circle.AddComponent<CircleController>();
controller.text = new GameObject();
var count = controller.text.AddComponent<TextMeshPro>();
controller.obstacles = new List<GameObject> { Make(null, circle, 90), Make(null, circle, 210), Make(null, circle, 330) };
var coins = new[] { 30, 150, 270 }.Select(z => Make("coin", circle, z)).ToList();
var prefab = Make("knife");
GameObject.scene.Remove(prefab); // an asset, not in the scene
prefab.AddComponent<KnifeScript>();
prefab.AddComponent<Rigidbody2D>();
var manager = new GameObject().AddComponent<GameManager>();
manager.knifePrefab = prefab;
manager.startpanel = new GameObject();
manager.gamepanel = new GameObject();
manager.gamepanel.SetActive(false);
manager.leveltext = new GameObject();
var level = manager.leveltext.AddComponent<TextMeshProUGUI>();
var ads = new GameObject().AddComponent<AdManager>();

// One frame before any input, so every Start has run first.
MonoBehaviour.Frame(0.02f);
Status();
for (string line; (line = Console.ReadLine()) != null; Status())
{
    var seconds = 1f;
    if (line == "start")
    {
        manager.clickedStart();
    }
    else if (line == "")
    {
        Tap();
    }
    else
    {
        // A number runs that many seconds of frames, 0.5 giving 25; a line that does not parse
        // leaves seconds at 0 and runs none.
        float.TryParse(line, out seconds);
    }
    for (var i = 0; i < Math.Round(seconds / 0.02f); i++)
    {
        MonoBehaviour.Frame(0.02f);
    }
}

void Status() => Console.WriteLine($"{level.text} | {(manager.startpanel.activeSelf ? "start" : "game")} panel | knives {count.text} | obstacles "
    + $"{controller.obstacles.Count(o => o.activeSelf)} | coins {coins.Count(c => c.activeSelf)} | ads {ads.shown} | circle at {(int)circle.transform.eulerAngles.z}");

// the knife given upward speed reaches the lowest point at once: it passes the coins there, then hits the first solid thing
void Tap()
{
    var knives = GameObject.FindGameObjectsWithTag("knife");
    var speeds = knives.Select(k => k.GetComponent<Rigidbody2D>().velocity.y).ToList();
    manager.onSpaceTap();
    // Only knives whose upward speed the tap raised count as thrown; the list is taken before the
    // tap, so knives made during it are left out.
    foreach (var knife in knives.Where((k, i) => k.GetComponent<Rigidbody2D>().velocity.y > speeds[i]))
    {
        var there = GameObject.scene.Where(g => g != knife && g.activeSelf && g.transform.parent == circle.transform
            && (g.transform.eulerAngles.z < 10 || g.transform.eulerAngles.z > 350)).ToList();
        there.FindAll(g => g.tag == "coin").ForEach(c => knife.SendMessage("OnTriggerEnter2D", c.GetComponent<BoxCollider2D>()));
        // a knife knocked off still moves up, onto the circle
        foreach (var hit in new[] { there.Find(g => g.tag != "coin"), circle }.Where(g => g))
        {
            // Both sides get the message; the Where above drops the null found when nothing solid
            // is at the lowest point.
            knife.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = hit });
            hit.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = knife });
        }
    }
}
