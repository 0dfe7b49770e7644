// Does Unity's part of starting the game: loads a scene, runs frames with the input read from standard input, shows the screen as text.
using System;
using UnityEngine;

Scenes.Register();
Host.Load(args.Length > 0 ? args[0] : "Intro");
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	int frames = 1;
	Host.hold.Clear();
	for (int i = 0; i < words.Length; i++)
	{
		if (words[i] == "click")
			Host.click = new Vector2(float.Parse(words[++i]), float.Parse(words[++i]));
		else if (int.TryParse(words[i], out int n))
			frames = n;
		else
			Host.hold.Add(words[i]);
	}
	for (int i = 0; i < frames && !Host.quit; i++)
		Host.Frame();
	Console.WriteLine("frame " + Host.frame + ", " + Application.loadedLevelName);
	foreach (var draw in Host.drawn)
		Console.WriteLine("  " + draw.kind + " \"" + draw.text + "\" at " + draw.rect);
	foreach (GameObject g in Host.objects)
	{
		if (g.guiText != null)
			Console.WriteLine("  text \"" + g.guiText.text + "\"");
		if (g.active && g.renderer != null && g.renderer.enabled)
			Console.WriteLine("  " + g.name + " at " + g.transform.position);
		if (g.GetComponent<AudioSource>() is AudioSource sound && sound.isPlaying)
			Console.WriteLine("  sound " + sound.clip.name);
	}
}
