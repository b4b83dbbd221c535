/*
 * Keeps one persistent game-state component and a JSON tree of points and collected-item flags,
 * grouped by user, then world, then level, and stored in a file under the persistent data path.
 * Either Awake or the first read of instance calls Init, which adopts or creates the component,
 * sets the file path and loads the file. Every getter and setter first creates any missing user,
 * world or level node. Setters raise their UnityEvent one frame later through a coroutine on the
 * instance, and nothing reaches disk until Save is called.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using StateManager;

namespace StateManager {
	public class StateManagerScript : MonoBehaviour {
		
		/// <summary>
		/// Backing field for instance, whose getter calls Init(null) when the field is empty, so
		/// the static methods always have a component to start coroutines on.
		/// </summary>
		protected static StateManagerScript _instance;
		public static StateManagerScript instance {
			get {
				if (_instance == null) {
					StateManagerScript.Init(null);
				}
				return _instance;
			}
		}
		
		/// <summary>
		/// Root object keyed by user name, then world, then level; each level holds "points" and
		/// "&lt;item&gt;_collected" fields.
		/// </summary>
		protected static JSONObject gameState;
		
		public UnityEngine.Events.UnityEvent OnItemCollected;
		public UnityEngine.Events.UnityEvent OnPointsAwarded;

		private static string filePath;
		public string fileName = "gamestate.json";
		
		void Awake () {
			StateManagerScript.Init(this);
		}

		void Start () {
		}
		
		void Update () {

		}
		
		/// <summary>
		/// Only the first component is adopted; any later one that passes itself in is logged and
		/// has its GameObject destroyed.
		/// </summary>
		public static void Init (StateManagerScript i) {
			if (_instance == null) {
				// Create a new gameobject instance with StateManagerScript added
				if (i == null) {
					GameObject go = new GameObject("StateManager");
					_instance = go.AddComponent<StateManagerScript>();
					
					// Initialize the events
					_instance.OnItemCollected = new UnityEngine.Events.UnityEvent();
					_instance.OnPointsAwarded = new UnityEngine.Events.UnityEvent();
				}
				// We're attaching StateManager to an existing GameObject
				else _instance = i;
				
				// Find game state file and load it
				filePath = Application.persistentDataPath + "/" + instance.fileName;
				Load ();
			}
			else {
				Debug.LogWarning("StateManager: There is another instance of StateManager already running - this (" + i.gameObject.name + ") will be ignored");
				Destroy(i.gameObject);
			}
		}

		/// <summary>
		/// Replaces the whole in-memory tree; with no file present, play starts from an empty
		/// object.
		/// </summary>
		public static void Load() {
			if (File.Exists(filePath)) {
				string data = File.ReadAllText(filePath);
				gameState = new JSONObject(data);
			}
			else gameState = new JSONObject();
		}
		
		/// <summary>
		/// Writes the entire tree each time.
		/// </summary>
		public static void Save() {
			File.WriteAllText(filePath, gameState.ToString());
		}
		
		/// <summary>
		/// Defaults make every argument "default", so GetPoints("2") on a fresh state creates
		/// default → default → 2. Getters therefore add nodes too.
		/// </summary>
		public static void CheckGameStateRoute(string level = "default", string world = "default", string userName = "default") {
			if (!gameState.HasField(userName)) gameState.AddField(userName, new JSONObject());
			if (!gameState[userName].HasField(world)) gameState[userName].AddField(world, new JSONObject());
			if (!gameState[userName][world].HasField(level)) gameState[userName][world].AddField(level, new JSONObject());
		}
		
		public static void SetPoints(float points, string level = "default", string world = "default", string userName = "default") {
			CheckGameStateRoute(level, world, userName);
			gameState[userName][world][level].SetField("points", points);
			CallNextFrame(instance.OnPointsAwarded);
		}
		
		public static float GetPoints(string level = "default", string world = "default", string userName = "default") {
			CheckGameStateRoute(level, world, userName);
			float points = 0;
			// Returns 0 when the level has no "points" field.
			gameState[userName][world][level].GetField(out points, "points", 0);
			return points;
		}
		
		public static void SetItemCollected(string name, bool collected, string level = "default", string world = "default", string userName = "default") {
			CheckGameStateRoute(level, world, userName);
			// The key is the item name plus "_collected", so "gem" is stored as "gem_collected".
			gameState[userName][world][level].SetField(name + "_collected", collected);
			CallNextFrame(instance.OnItemCollected);
		}
		
		public static bool GetItemCollected(string name, string level = "default", string world = "default", string userName = "default") {
			CheckGameStateRoute(level, world, userName);
			bool collected;
			gameState[userName][world][level].GetField(out collected, name + "_collected", false);
			return collected;
		}

		private static void CallNextFrame(UnityEngine.Events.UnityEvent e) {
			instance.StartCoroutine(instance._CallNextFrame(e));
		}

		/// <summary>
		/// Yielding null waits one frame before invoking, so listeners run on the next frame, not
		/// inside the setter.
		/// </summary>
		public IEnumerator _CallNextFrame(UnityEvent e) {
			yield return null;
			e.Invoke();
		}

	}
}
