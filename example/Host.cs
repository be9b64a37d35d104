// The start: plays the engine's part for the game's scripts. It sets the device from the arguments,
// builds the scene in code and opens on the title, then sends one command a line from standard input
// (TARGET METHOD [NUMBER]), runs a frame and prints the scene.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main(string[] args)
	{
		Start(args);
		Print();
		for ( string line; (line = Console.ReadLine()) != null; ){
			Run(line);
			Print();
		}
	}

	// Arguments: [--screen WIDTHxHEIGHT] [--language Arabic] [--development] [--offline]
	public static void Start(params string[] args)
	{
		Screen.width = 1080;
		Screen.height = 1920;
		Application.systemLanguage = SystemLanguage.English;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Debug.isDebugBuild = false;
		for ( int i=0; i<args.Length; i++ ){
			switch ( args[i] ){
				case "--screen":
					string[] size = args[++i].Split('x');
					Screen.width = int.Parse(size[0]);
					Screen.height = int.Parse(size[1]);
					break;
				case "--language": Application.systemLanguage = Enum.Parse<SystemLanguage>(args[++i]); break;
				case "--development": Debug.isDebugBuild = true; break;
				case "--offline": Application.internetReachability = NetworkReachability.NotReachable; break;
			}
		}
		BuildScene();
		GameObject.FindWithTag("UIController").SendMessage("DispTitle");
		Engine.RunFrame();
	}

	static void BuildScene()
	{
		Engine.Clear();
		ApplicationController.itemInfo = new int[Const.Item.MAX];
		ApplicationController.eventInfo = new int[Const.EVENT_MAX];

		GameObject gameController = Tagged("GameController");
		gameController.AddComponent<ApplicationController>();
		GameplayController gameplay = gameController.AddComponent<GameplayController>();
		gameplay.m_ItemSprites = new Sprite[Const.Item.MAX];
		for ( int i=0; i<Const.Item.MAX; i++ ){
			gameplay.m_ItemSprites[i] = new Sprite { name = "Item" + i };
		}
		Wire(gameplay, gameController, null);
		GameObject audioMixer = Tagged("AudioMixerController");
		Wire(audioMixer.AddComponent<AudioMixerController>(), audioMixer, null);
		Tagged("AdController").AddComponent<AdController>();

		// The screens and the walls under the canvas; the prefabs under an inactive holder.
		GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
		((RectTransform)canvas.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
		GameObject prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		UIController ui = Tagged("UIController").AddComponent<UIController>();
		ui.canvasParent = (RectTransform)canvas.transform;
		Wire(ui, canvas, prefabs);
		ui.m_PanelWallsObj.tag = "PanelWall";
		ui.m_PanelWallsObj.AddComponent<PanelWall>().m_ZoomPanelObjs = new[] { Child(ui.m_PanelWallsObj, "ZoomPanel") };
		Child(ui.m_GameObj, "MoveButtonLeft", typeof(Image), typeof(MoveButton)).tag = "MoveButton";
		Child(ui.m_GameObj, "MoveButtonRight", typeof(Image), typeof(MoveButton)).tag = "MoveButton";

		// A board with a script of its own gets it, with the children that it uses.
		foreach ( Transform prefab in prefabs.transform ){
			string name = prefab.gameObject.name;
			if ( name == "ZoomItemBoard" || name == "HintBoard" ){
				prefab.gameObject.tag = name;
			}
			Type script = typeof(UIController).Assembly.GetType(name);
			if ( script == null ){
				continue;
			}
			Component board = prefab.gameObject.AddComponent(script);
			if ( name.StartsWith("Zoom") ){
				((RectTransform)Child(prefab.gameObject, "BG", typeof(RectTransform)).transform).sizeDelta = new Vector2(1000, 1200);
				Child(prefab.gameObject, board is ZoomItemBoard ? "CombineButton" : "Image");
			}
			Wire(board, prefab.gameObject, null);
			if ( board is ZoomMemoBoard memo ){
				memo.m_OnEvent = true;
				memo.m_EventNo = 0;
			}
		}
	}

	// Gives each empty public m_ field of the script an object named after it (m_CloseButtonObj:
	// "CloseButton"), with the field's component; a prefab goes under the holder.
	static void Wire(Component script, GameObject parent, GameObject holder)
	{
		foreach ( FieldInfo field in script.GetType().GetFields() ){
			if ( !field.Name.StartsWith("m_") || field.GetValue(script) != null ){
				continue;
			}
			GameObject under = field.Name.EndsWith("Prefab") ? holder : parent;
			string name = field.Name.Substring(2).Replace("Obj", "").Replace("Prefab", "");
			GameObject obj = under.transform.Find(name)?.gameObject ?? Child(under, name);
			field.SetValue(script, field.FieldType == typeof(GameObject) ? obj : obj.AddComponent(field.FieldType));
		}
	}

	static GameObject Tagged(string tag)
	{
		GameObject obj = new GameObject(tag);
		obj.tag = tag;
		return obj;
	}

	static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		GameObject obj = new GameObject(name, components);
		obj.transform.SetParent(parent.transform, false);
		return obj;
	}

	// An active object by tag, else by name.
	public static GameObject Find(string target)
	{
		return GameObject.FindWithTag(target) ?? Engine.objects.FirstOrDefault(obj => obj.name == target && obj.activeInHierarchy);
	}

	// TARGET METHOD [NUMBER]: sends METHOD (with NUMBER) to TARGET as the engine would, then runs a frame.
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject target = words.Length < 2 ? null : Find(words[0]);
		if ( target == null ){
			Console.WriteLine("no active object for: " + line);
			return;
		}
		try{
			target.SendMessage(words[1], words.Length > 2 ? int.Parse(words[2]) : null);
		}
		catch ( Exception e ){
			Console.WriteLine(e.GetType().Name + ": " + e.Message);
		}
		Engine.RunFrame();
	}

	static void Print()
	{
		foreach ( GameObject obj in Engine.objects.Where(obj => obj.activeInHierarchy) ){
			string path = obj.name;
			for ( Transform p = obj.transform.parent; p != null; p = p.parent ){
				path = p.gameObject.name + "/" + path;
			}
			Console.Write(path + " " + obj.transform.localPosition);
			if ( obj.transform is RectTransform rect ){
				Console.Write(" size " + rect.sizeDelta);
			}
			if ( obj.GetComponent<MoveButton>() != null ){
				Console.Write(obj.GetComponent<Image>().enabled ? " image shown" : " image hidden");
			}
			Console.WriteLine();
		}
		Console.WriteLine("sounds played: " + string.Join(", ", AudioSource.played));
		AudioSource.played.Clear();
		bool music = GameObject.FindWithTag("GameController").GetComponent<GameplayController>().m_MusicAudio.isPlaying;
		Console.WriteLine("music: " + (music ? "playing" : "stopped"));
		Console.WriteLine("itemInfo: " + string.Join(" ", ApplicationController.itemInfo));
		Console.WriteLine("eventInfo: " + string.Join(" ", ApplicationController.eventInfo));
		Console.WriteLine();
	}
}
