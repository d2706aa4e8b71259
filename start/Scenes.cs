using System;
using System.Collections.Generic;
using UnityEngine;

// The builders of the scenes and windows that GameStateManager loads, and their shared parts.
public static partial class Scenes
{
	public static void Register()
	{
		EngineHost.RegisterScene("StageSelectScene", StageSelectScene);
		EngineHost.RegisterScene("StartStageWindow", StartStageWindow);
		StageScene.Register();
		WindowScenes.Register();
	}

	// The scene's main camera: orthographic, tagged MainCamera, with the scene's camera scripts.
	public static GameObject MainCamera(params Type[] scripts)
	{
		GameObject camera = Build.Tagged(Build.Obj("Main Camera", null, typeof(Camera)), "MainCamera");
		camera.GetComponent<Camera>().orthographic = true;
		camera.GetComponent<Camera>().orthographicSize = 5f;
		camera.transform.position = new Vector3(0f, 0f, -10f);
		foreach (Type script in scripts) {
			camera.AddComponent(script);
		}
		return camera;
	}

	// An NGUI button at that path that sends a global event when clicked.
	public static GameObject Button(GameObject root, string path, int sendEvent)
	{
		GameObject button = Build.Path(root, path, typeof(BoxCollider), typeof(Animator), typeof(NGUIButton));
		button.GetComponent<NGUIButton>().sendEvent = sendEvent;
		return button;
	}

	// Blank art of a given pixel size.
	public static Sprite Blank(string name, int width, int height)
	{
		Sprite sprite = Sprite.Create(new Texture2D(width, 1), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
		sprite.name = name;
		return sprite;
	}

	// A prefab that an inspector field holds: built once by its builder, kept outside the scene.
	public static GameObject Prefab(string name, Func<GameObject> build)
	{
		EngineHost.RegisterPrefab("Inspector/" + name, build);
		return (GameObject)Resources.Load("Inspector/" + name, typeof(GameObject));
	}
}
