// The start: the table of scenes, each a list of root objects with the names of their components,
// or the path of a view in Resources/ for a root whose scene binds its fields.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	public const string First = "logo";

	static readonly Dictionary<string, string[][]> s_scenes = new Dictionary<string, string[][]>
	{
		{ "logo", new string[][] { new string[] { "EyeSDK", "EyeSDK", "PurchaseManager" }, new string[] { "Scenes/logo/EyeHUD" }, new string[] { "Scenes/logo/EyeLogo" } } },
		{ "login", new string[][] { new string[] { "Scenes/login/NGUIRoot" }, new string[] { "Scenes/login/@GameLevel" }, new string[] { "Scenes/login/LoginUI" } } },
		{ "$SelectRole", new string[][] { new string[] { "Scenes/$SelectRole/@GameLevel" }, new string[] { "Scenes/$SelectRole/SelectRole" } } },
		{ "$worldmap_3", new string[][] { new string[] { "Scenes/$worldmap_3/@GameLevel" }, new string[] { "Scenes/$worldmap_3/@BirthPoint" }, new string[] { "Scenes/$worldmap_3/@MainCamera" } } },
		{ "$GuildScene", new string[][] { new string[] { "Scenes/$GuildScene/@GameLevel" }, new string[] { "Scenes/$GuildScene/@BirthPoint" }, new string[] { "Scenes/$GuildScene/@MainCamera" } } },
		{ "$Stage_11_1", new string[][] { new string[] { "Scenes/$Stage_11_1/@GameLevel" }, new string[] { "Scenes/$Stage_11_1/@BirthPoint" }, new string[] { "Scenes/$Stage_11_1/@MainCamera" } } },
		{ "$Stage_11_2", new string[][] { new string[] { "Scenes/$Stage_11_2/@GameLevel" }, new string[] { "Scenes/$Stage_11_2/@BirthPoint" }, new string[] { "Scenes/$Stage_11_2/@MainCamera" } } },
		{ "$Stage_12_1", new string[][] { new string[] { "Scenes/$Stage_12_1/@GameLevel" }, new string[] { "Scenes/$Stage_12_1/@BirthPoint" }, new string[] { "Scenes/$Stage_12_1/@MainCamera" } } },
		{ "$tfb1", new string[][] { new string[] { "Scenes/$tfb1/@GameLevel" }, new string[] { "Scenes/$tfb1/@BirthPoint" }, new string[] { "Scenes/$tfb1/@MainCamera" } } },
		{ "$Abattoir_1", new string[][] { new string[] { "Scenes/$Abattoir_1/@GameLevel" }, new string[] { "Scenes/$Abattoir_1/@BirthPoint" }, new string[] { "Scenes/$Abattoir_1/@MainCamera" } } },
		{ "$SealTower_1F", new string[][] { new string[] { "Scenes/$SealTower_1F/@GameLevel" }, new string[] { "Scenes/$SealTower_1F/@BirthPoint" }, new string[] { "Scenes/$SealTower_1F/@MainCamera" } } },
		{ "$WorldBoss_1", new string[][] { new string[] { "Scenes/$WorldBoss_1/@GameLevel" }, new string[] { "Scenes/$WorldBoss_1/@BirthPoint" }, new string[] { "Scenes/$WorldBoss_1/@MainCamera" } } },
		{ "$GuildBoss_1", new string[][] { new string[] { "Scenes/$GuildBoss_1/@GameLevel" }, new string[] { "Scenes/$GuildBoss_1/@BirthPoint" }, new string[] { "Scenes/$GuildBoss_1/@MainCamera" } } },
		{ "$Abattoir_2", new string[][] { new string[] { "Scenes/$Abattoir_2/@GameLevel" }, new string[] { "Scenes/$Abattoir_2/@BirthPoint" }, new string[] { "Scenes/$Abattoir_2/@MainCamera" } } },
	};

	public static int Load(string name)
	{
		string[][] roots;
		if (!s_scenes.TryGetValue(name, out roots))
		{
			Console.WriteLine("scene " + name + ": not in the table");
			return -1;
		}
		foreach (string[] root in roots)
		{
			if (root[0].Contains("/"))
			{
				View(root[0]);
				continue;
			}
			GameObject go = new GameObject(root[0]);
			for (int i = 1; i < root.Length; i++)
			{
				Type type = Type.GetType(root[i] + ", Assembly-CSharp");
				if (type == null)
				{
					Console.WriteLine("scene " + name + ": " + root[0] + " skips " + root[i] + ", not in the build");
					continue;
				}
				go.AddComponent(type);
			}
		}
		return new List<string>(s_scenes.Keys).IndexOf(name);
	}

	public static GameObject View(string path)
	{
		GameObject view = (GameObject)Resources.Load(path);
		GameObject go = UnityEngine.Object.Instantiate(view);
		go.name = view.name;
		return go;
	}
}
