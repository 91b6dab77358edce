// The start program's scene set-up: what the game's scene files would hold. Each scene gets its
// script on an object, the objects that the script finds by name or path, and its inspector values.
// An inspector reference left unset gets an object named after the field, with the field's
// component, under the script's object. There is no art: textures are blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds by hand the scenes and prefabs that the game would otherwise load from its files.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Makes sixteen cube prefabs named 001 to 016, each with Cube_Set, a collider and a Rigidbody,
	/// and a button texture for each cube, then the cube effect and the combo prefab. Resources.Add
	/// takes each GameObject out of Engine.All, so a prefab gets no Start or Update and Find cannot
	/// reach it until it is copied.
	/// </summary>
	public static void Prefabs()
	{
		for (int i = 1; i <= 16; i++)
		{
			GameObject cube = new GameObject(i.ToString("000")) { tag = "Cube" };
			cube.AddComponent<Cube_Set>();
			cube.AddComponent<Collider>();
			cube.AddComponent<Rigidbody>();
			Resources.Add("Prefabs/" + cube.name, cube);
			Resources.Add("Prefabs/Bt_" + cube.name, new Texture2D { name = "Bt_" + cube.name });
		}
		Resources.Add("Prefabs/Effect_Cube", new GameObject("Effect_Cube"));
		// The combo prefab needs its UILabel, since Combo_Effect.Start writes the combo number
		// into it.
		GameObject combo = Make<UILabel>("Combo_Effect").gameObject;
		combo.AddComponent<Combo_Effect>();
		Resources.Add("Prefabs/Combo_Effect", combo);
	}

	/// <summary>
	/// Engine.Frame calls this as Engine.Builder after it has removed every root object that is not
	/// kept, so each case builds its scene from nothing. An unknown name only logs.
	/// </summary>
	public static void Build(string scene)
	{
		switch (scene)
		{
			case "Logo":
				Logo_01 logo = Script<Logo_01>("Logo");
				// Material is a class and color is a field, so this sets the alpha of the fade's
				// own material in place.
				logo.m_Fade.AddComponent<Renderer>().material.color.a = 0;
				logo.NextScene = "Main";
				break;
			case "Main":
				Script<anysdk.Main_Set>("Main");
				Make<ITween_Move_Set>("Title").transform.position = new Vector3(0, 2, 0);
				Make<ITween_Punch_Rotation>("Start_Button").transform.position = new Vector3(0, -2, 0);
				break;
			case "Main_Select":
				Script<Main_Select_Scene>(scene);
				break;
			case "Main_Mission":
				Script<Main_Mission_Scene>(scene);
				// Script fills no int or string arrays, so the loop writes the eleven entries
				// itself: entry 0 is 10 with "Clear 10 cubes", and entry 10 is 110.
				Mode_Mission_Set mission = Script<Mode_Mission_Set>("Mode_Mission");
				mission.Stage_Set = 1;
				for (int i = 0; i < 11; i++)
				{
					mission.Mission_Num_Set[i] = 10 * (i + 1);
					mission.Mission[i] = "Clear " + mission.Mission_Num_Set[i] + " cubes";
				}
				break;
			case "Main_Ready":
				Main_Ready_Set ready = Script<Main_Ready_Set>(scene, "Game_Character_Item");
				for (int i = 0; i < 16; i++)
					ready.Game_Character_Item[i] = Make<Transform>("Character_" + (i + 1).ToString("000"), ready.Character_Grid.transform).gameObject;
				break;
			case "Main_Stage_001":
			case "Main_Stage_002":
			case "Main_Stage_003":
			case "Main_Stage_004":
				// The digits after "Main_Stage_" give the level: "Main_Stage_003" gives 3, so
				// level 2.
				Stage(int.Parse(scene.Substring(11)) - 1);
				break;
			case "Main_Stage_Ready":
				Script<Stage_Ready_Set>(scene);
				break;
			case "Main_Game":
				Game();
				break;
			case "Main_Shop":
				Shop_Manager shop = Script<Shop_Manager>("Shop_Manager");
				// Objects that Script makes start active, so these panels are hidden here.
				Off(shop.PayUI, shop.Panel_NoMoney, shop.Panel_Sucess, shop.Panel_Buyask);
				break;
			case "Main_Book":
				Main_Bock_Manager book = Script<Main_Bock_Manager>(scene);
				Off(book.Game_Character_Suv.Concat(book.Game_Item_Suv).Append(book.Panel_Game_Item).ToArray());
				break;
			case "SampleScene":
				Script<SampleSceneController>(scene);
				Make<GUIText>("Title_Text").gameObject.AddComponent<LocaliseGUIText>().id = "TITLE";
				LocaliseNGUILabel label = Make<UILabel>("Mission_Label").gameObject.AddComponent<LocaliseNGUILabel>();
				label.id = "MISSION_1";
				label.overrideDefaultLanguage = "ENGLISH";
				break;
			default:
				Debug.Log("no scene " + scene);
				break;
		}
	}

	/// <summary>Stage block level (0 to 3): five pages of twelve slots at the paths Stage_001_Set finds.</summary>
	static void Stage(int level)
	{
		// The path UI Root (2D)/Camera/Anchor holds the middle panel, the off-screen Panel_UnView
		// and the five pages.
		Transform anchor = Make<Transform>("Anchor", Make<Transform>("Camera", Make<Transform>("UI Root (2D)")));
		Make<Transform>("Panel_Middle", anchor);
		// Each page gets the same local spot as Panel_UnView, 1000 below the anchor.
		Vector3 away = Make<Transform>("Panel_UnView", anchor).localPosition = new Vector3(0, -1000, 0);
		foreach (string page in new[] { "1st", "2st", "3st", "4st", "5st" })
		{
			Transform panel = Make<Transform>("Panel_" + page, anchor);
			panel.localPosition = away;
			// Every page numbers its slots 001 to 012, so the same names repeat across pages and
			// only the page tells them apart.
			for (int i = 1; i <= 12; i++)
			{
				Make<UILabel>("Label_" + i.ToString("000"), panel);
				Make<UISprite>("Stage_" + i.ToString("000"), panel);
				Make<Transform>("Lock_" + i.ToString("000"), panel);
				Make<UISprite>("StarSet_" + i.ToString("000"), panel);
			}
		}
		Stage_001_Set stage = Script<Stage_001_Set>("Stage_Select", "Stage_Label", "Stage_Back", "Lock", "Star_Set", "Panel", "Panel_Pos");
		stage.Stage_Mode_Level = level;
		// Level 0 gives theme 2 and level 1 gives 3. Levels 2 and 3 both give 4.
		stage.Mission_Thema = Math.Min(2 + level, 4);
		// There are sixty slots, five pages of twelve. Slot i needs i + 6 cubes, so slot 0 needs 6
		// and slot 59 needs 65.
		for (int i = 0; i < 60; i++)
		{
			stage.Mission_Cube_Count_Stage_set[i] = 5 + i + 1;
			stage.Mission_Cube_Cube_002[i] = 1;
			stage.Mission_Cube_Cube_003[i] = 2;
			stage.Mission_Cube_Cube_004[i] = 3;
		}
		stage.Reward_Cube_001_Count = 3;
		stage.Reward_Cube_002_Count = 9;
		// These arrays are indexed by level, which must be 0 to 3, as the four stage scenes give.
		stage.Reward_Cube_001_Type = new[] { 7, 9, 13, 15 }[level];
		stage.Reward_Cube_002_Type = new[] { 8, 11, 14, 16 }[level];
	}

	/// <summary>The round: four buttons with a renderer and collider before a camera, the stack's ground, the stump.</summary>
	static void Game()
	{
		Camera camera = Make<Camera>("Main Camera");
		// The tag lets Camera.main find this camera. At z -10 its ray runs along +z through
		// whatever lies at the tapped x and y.
		camera.gameObject.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		for (int i = 1; i <= 4; i++)
		{
			Collider button = Make<Collider>("Button_" + i.ToString("000"));
			button.size = new Vector3(0.8f, 0.8f, 0.2f);
			button.gameObject.AddComponent<Renderer>();
		}
		// The ground box spans y from -2 to -1, so a cube falling onto it stops with its base at
		// -1.
		Collider ground = Make<Collider>("Ground");
		ground.transform.position = new Vector3(0, -1.5f, 0);
		ground.size = new Vector3(4, 1, 4);
		// Of the skipped fields, the two effect prefabs are set below and the others stay as
		// Game_Manager sets them.
		Game_Manager game = Script<Game_Manager>("Game_Manager", "Button_Set", "Cube_Set", "Effect_Cube", "objCombo_Effect");
		game.Stump.transform.position = new Vector3(0, -1, -3);
		game.Effect_Cube = (GameObject)Resources.Load("Prefabs/Effect_Cube");
		game.objCombo_Effect = (GameObject)Resources.Load("Prefabs/Combo_Effect");
		Off(game.Panel_Mission_Done, game.Panel_Game_Done, game.Result_Panel);
	}

	/// <summary>The script on an object named name; its unset GameObject and component fields are filled, but those in skip.</summary>
	static T Script<T>(string name, params string[] skip) where T : MonoBehaviour, new()
	{
		T script = new GameObject(name).AddComponent<T>();
		// GetFields gives only public fields. Value-type fields are never null, so they keep their
		// values.
		foreach (FieldInfo field in typeof(T).GetFields().Where(f => !skip.Contains(f.Name)))
		{
			// Each empty element of an object array is filled and named after the field with a
			// three-digit number: a field Panel with three elements gives Panel_001 to Panel_003.
			// String arrays are left alone.
			if (field.GetValue(script) is Array array && !(array is string[]))
			{
				for (int i = 0; i < array.Length; i++)
					if (array.GetValue(i) == null) array.SetValue(Part(field.FieldType.GetElementType(), field.Name + "_" + (i + 1).ToString("000"), script.transform), i);
			}
			else if (field.GetValue(script) == null)
			{
				// This branch also takes a null array field. A field whose type is neither
				// GameObject nor a component gets null back and stays unset.
				field.SetValue(script, Part(field.FieldType, field.Name, script.transform));
			}
		}
		return script;
	}

	static object Part(Type type, string name, Transform parent)
	{
		// A GameObject field gets a bare object, whose only component is its Transform.
		if (type == typeof(GameObject)) return Make<Transform>(name, parent).gameObject;
		return typeof(Component).IsAssignableFrom(type) ? Make(type, name, parent) : null;
	}

	static T Make<T>(string name, Transform parent = null) where T : Component
	{
		return (T)Make(typeof(T), name, parent);
	}

	static Component Make(Type type, string name, Transform parent)
	{
		GameObject g = new GameObject(name);
		// A null parent leaves the object at the root, where the next scene load removes it.
		g.transform.parent = parent;
		// Every GameObject already has a Transform, so asking for one returns it instead of adding
		// a second.
		return type == typeof(Transform) ? g.transform : g.AddComponent(type);
	}

	static void Off(params GameObject[] objects)
	{
		foreach (GameObject g in objects) g.SetActive(false);
	}
}
