// The start: runs the Unity stand-in's frames from the first scene, fed by standard input (see README.md).
using System;
using System.Collections.Generic;
using UnityEngine;

// A number is a frame count, never a key; a word that is neither is dropped.
Scenes.Settings();
Application.LoadLevel(0);
Engine.Load();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    List<KeyCode> keys = new List<KeyCode>();
    int frames;
    KeyCode key;
    foreach (string word in words)
        if (!int.TryParse(word, out frames) && Enum.TryParse(word, out key))
            keys.Add(key);
    // A lone word that is neither is sent as a message to every object; the copy lets handlers add
    // or remove objects.
    if (words.Length == 1 && keys.Count == 0 && !int.TryParse(words[0], out frames))
        foreach (GameObject o in Engine.objects.ToArray())
            o.SendMessage(words[0]);
    else if (words.Length > 0)
        Engine.Run(int.TryParse(words[words.Length - 1], out frames) ? frames : 1, keys.ToArray());
    // Applies any queued LoadLevel, so the line names the new scene.
    Engine.Load();
    Console.WriteLine(Engine.buildOrder[Application.loadedLevel] + Where("migue") + Where("ramona"));
}

static string Where(string name)
{
    GameObject o = GameObject.Find(name);
    return o ? " " + name + " " + o.transform.position : "";
}
