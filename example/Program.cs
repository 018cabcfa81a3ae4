// The engine's part for the scripts in src/: builds their scenes, sends Unity's messages frame by frame and plays one
// short session. The tests drive the same scenes through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Stands in for Unity's player loop; its static fields hold which behaviours have started, the
/// pending coroutines and the trigger distances. BuildPlayScene must run before Frame, which reads
/// player.
/// </summary>
public class Program
{
	/// <summary>
	/// Each Frame advances Time.time and deltaTime by this, so 50 frames make one second.
	/// </summary>
	public const float frameTime = 0.02f;
	/// <summary>
	/// Units a second for FlyTo: 20 × 0.02 gives 0.4 units a frame.
	/// </summary>
	const float flySpeed = 20;
	public static GameObject player;
	/// <summary>
	/// Behaviours already sent Awake and Start; each gets them once, in the first frame it is found
	/// active. BuildPlayScene clears the set but LoadResults keeps it.
	/// </summary>
	static HashSet<MonoBehaviour> arrived = new HashSet<MonoBehaviour>();
	/// <summary>
	/// Pending coroutines, each with the Time.time from which it may resume.
	/// </summary>
	static List<(IEnumerator routine, float at)> routines = new List<(IEnumerator, float)>();
	// Each trigger with how near the Player must come to be in it, and the triggers the Player is in.
	static Dictionary<GameObject, float> reach = new Dictionary<GameObject, float>();
	static HashSet<GameObject> inside = new HashSet<GameObject>();

	/// <summary>
	/// Plays one session: after the 1.6 s reset the Player flies along z, tapping Return inside the
	/// cage trigger at z 30 and the net at z 60. It passes the trap at z 90 and the guillotine at z
	/// 120, dives at z 140, then loads the results and prints what the scripts left behind.
	/// </summary>
	public static void Main()
	{
		BuildPlayScene();
		Run(1.6f);
		FlyTo(50, 60, 30);
		Tap(KeyCode.Return);
		FlyTo(50, 60, 60);
		Tap(KeyCode.Return);
		FlyTo(50, 60, 140);
		((crow_se)player.GetComponent(typeof(crow_se))).sound_eff();
		// Frames run until FeatherParticle is switched off again, which the tests expect about a
		// second after sound_eff turns it on.
		GameObject feathers = player.transform.Find("FeatherParticle").gameObject;
		while (feathers.activeSelf)
			Frame();
		// Going by the dive test, LeftShift sinks the Player 15 units a second until it is 10
		// above the terrain, which is 19 high here. The 3 s therefore stop it near y 29, and the
		// height holds once the key is let go.
		Input.SetKey(KeyCode.LeftShift, true);
		Run(3);
		Input.SetKey(KeyCode.LeftShift, false);
		Run(2);
		// Looked up before LoadResults: Find searches only the live list, which any object
		// LoadResults destroys drops out of, while these references still read the objects' last
		// state.
		GameObject blade = GameObject.Find("Guillotine"), crow = GameObject.Find("WhiteCrow"), spinner = GameObject.Find("Propeller"), waterfall = GameObject.Find("Waterfall");
		LoadResults();
		GameObject roll = GameObject.Find("EndRoll"), board = GameObject.Find("ResultBoard");
		Run(8);
		// The controller kept through LoadResults stands ahead of the copy Controller() adds in
		// the live list; the controller test expects that copy gone after one frame.
		GameObject controller = GameObject.FindWithTag("GameController");
		bool[] rescued = ((animal_resq)controller.GetComponent(typeof(animal_resq))).animal;
		Console.WriteLine("animal_num.number: " + ((animal_num)controller.GetComponent(typeof(animal_num))).number);
		Console.WriteLine("rescued slots: " + string.Join(", ", Enumerable.Range(0, rescued.Length).Where(n => rescued[n])));
		Console.WriteLine("guillotine falls: " + ((Rigidbody)blade.GetComponent(typeof(Rigidbody))).useGravity + ", feathers on: " + feathers.activeSelf);
		Console.WriteLine("Player at " + player.transform.position + ", white crow at " + crow.transform.position);
		Console.WriteLine("propeller rotation: " + spinner.transform.rotation);
		Console.WriteLine("waterfall texture offset: " + ((Renderer)waterfall.GetComponent(typeof(Renderer))).material.GetTextureOffset("_MainTex"));
		// First throws InvalidOperationException if none of the board's numbered children is
		// active; the results test expects one to be on, such as 12 with slots 1 and 3 rescued.
		Console.WriteLine("result board shows: " + Enumerable.Range(0, 15).First(n => board.transform.Find("" + n).gameObject.activeSelf));
		Console.WriteLine("end roll at y " + roll.transform.position.y);
	}

	public static void BuildPlayScene()
	{
		// Destroy takes children along with their parent; a child met later in this array is no
		// longer live, so Destroy then does nothing.
		foreach (Transform t in Object.FindObjectsOfType(typeof(Transform)))
			Object.Destroy(t.gameObject);
		Time.time = 0;
		arrived.Clear();
		routines.Clear();
		reach.Clear();
		inside.Clear();
		// Both keys are released and NextFrame copies the empty set into the previous frame's
		// keys, so no GetKeyDown or GetKeyUp carries into the first frame.
		Input.SetKey(KeyCode.Return, false);
		Input.SetKey(KeyCode.LeftShift, false);
		Input.NextFrame();
		Controller();
		// Frame hands this Player's Collider to every trigger message.
		player = Make("Player", null, typeof(Collider), typeof(AudioSource), typeof(crow_se), typeof(player_down));
		player.tag = "Player";
		player.transform.position = new Vector3(50, 60, 0);
		crow_se effects = (crow_se)player.GetComponent(typeof(crow_se));
		effects.crow_sound = new AudioClip { name = "crow_sound" };
		effects.shan = new AudioClip { name = "shan" };
		// Both particle children start off; SetActive(true) later restarts their lifetime clock.
		Make("FeatherParticle", player, typeof(ParticleSystem), typeof(particle_deth)).SetActive(false);
		Make("AnimalParticle", player, typeof(ParticleSystem), typeof(particle_deth)).SetActive(false);
		// Each Trap adds a Collider, stands at (50, 60, z) and counts the Player as inside within
		// 5 units; the cage is a single trigger holding its own script.
		GameObject cage = Trap("CageTrap", null, 30, typeof(cage_trap));
		((cage_trap)cage.GetComponent(typeof(cage_trap))).trap_num = 1;
		Make("Cage2", cage);
		Make("Cage3", cage).SetActive(false);
		Make("animal[1]", cage);
		Snare("NetTrap", "net01", typeof(net_trap), 2, 60);
		Snare("TorabasamiTrap", "torabasami", typeof(torabasami_trap), 3, 90);
		// Trap runs first and places GuillotineTrap at z 120, so Make puts the blade there too.
		Make("Guillotine", Trap("GuillotineTrap", null, 120, typeof(guillotine_trap)), typeof(Rigidbody));
		Make("WhiteCrow", null, typeof(white_crow)).transform.position = new Vector3(50, 60, -60);
		Make("Propeller", null, typeof(propeller)).transform.position = new Vector3(0, 80, 0);
		Make("Waterfall", null, typeof(Renderer), typeof(texture_animater));
		// At x 50, z 140 (0.25 and 0.7 of 200) GetInterpolatedHeight reads u 0.5 and v 0.4 between
		// rows 1 and 2. That gives (0.375 × 0.6 + 0.625 × 0.4) × 40 = 19.
		Terrain.activeTerrain = (Terrain)Make("Terrain", null, typeof(Terrain)).GetComponent(typeof(Terrain));
		// 200 x 200 units, rising from 0 at the origin to 40 at the far corner.
		Terrain.activeTerrain.terrainData = new TerrainData { size = new Vector3(200, 40, 200), heights = new float[,] { { 0, 0.25f, 0.5f }, { 0.25f, 0.5f, 0.75f }, { 0.5f, 0.75f, 1 } } };
	}

	// Every object that DontDestroyOnLoad did not mark goes; then the results scene arrives.
	public static void LoadResults()
	{
		// Only roots are checked; Destroy takes their children along, so a kept root keeps its
		// whole hierarchy.
		foreach (Transform t in Object.FindObjectsOfType(typeof(Transform)))
			if (t.parent == null && !t.gameObject.keepOnLoad)
				Object.Destroy(t.gameObject);
		// The play scene's triggers are gone, so their distances go too. arrived and routines
		// stay, so kept behaviours get no second Awake or Start and their pending coroutines go
		// on.
		reach.Clear();
		inside.Clear();
		// A fresh controller, as a new scene would bring; the controller test expects the kept one
		// to remain and this copy to be destroyed.
		Controller();
		// Starts at y 65; the end-roll test sees it rise 1 unit a second until just past 71.
		GameObject roll = Make("EndRoll", null, typeof(endroll_y));
		roll.transform.position = new Vector3(0, 65, 0);
		// Turned so that its local -z points up.
		roll.transform.rotation = Quaternion.Euler(90, 0, 0);
		GameObject board = Make("ResultBoard", null, typeof(animal_shadow));
		for (int n = 0; n <= 14; n++)
		{
			if (n > 0)
				Make("animal[" + n + "]", board);
			Make("" + n, board).SetActive(false);
		}
	}

	static void Controller()
	{
		Make("GameController", null, typeof(gamecontroller_check), typeof(animal_resq), typeof(animal_num)).tag = "GameController";
	}

	static GameObject Make(string name, GameObject parent, params Type[] parts)
	{
		GameObject made = new GameObject(name, parts);
		if (parent != null)
		{
			made.transform.parent = parent.transform;
			made.transform.position = parent.transform.position;
		}
		return made;
	}

	/// <summary>
	/// The given position replaces the parent's that Make copied; reach 5 makes Frame send trigger
	/// messages while the Player is within 5 units.
	/// </summary>
	static GameObject Trap(string name, GameObject parent, float z, params Type[] parts)
	{
		GameObject trap = Make(name, parent, parts.Append(typeof(Collider)).ToArray());
		trap.transform.position = new Vector3(50, 60, z);
		reach[trap] = 5;
		return trap;
	}

	// A trap whose child trigger holds a torigger_test.
	static void Snare(string name, string triggerName, Type script, int trapNum, float z)
	{
		// The inner Trap call builds the outer trap with the given script at z. The trigger is its
		// child at the same z, so both enter and leave reach in the same frame.
		GameObject trigger = Trap(triggerName, Trap(name, null, z, script), z, typeof(AudioSource), typeof(Halo), typeof(torigger_test));
		((AudioSource)trigger.GetComponent(typeof(AudioSource))).clip = new AudioClip { name = "feather" };
		((torigger_test)trigger.GetComponent(typeof(torigger_test))).trap_num = trapNum;
		Make("FeatherParticle", trigger, typeof(ParticleEmitter));
		Make("animal[" + trapNum + "]", trigger);
	}

	/// <summary>
	/// One frame in Unity's order: Awake, then Start for newcomers, then trigger messages, due
	/// coroutines, Update and LateUpdate. Input.NextFrame comes last, so keys set between frames
	/// read as pressed or released in the next one.
	/// </summary>
	public static void Frame()
	{
		Time.deltaTime = frameTime;
		Time.time += frameTime;
		// arrived.Add inside Where both tests and records, and ToList runs it at once; behaviours
		// on inactive objects wait until those are switched on.
		List<MonoBehaviour> fresh = Behaviours().Where(arrived.Add).ToList();
		foreach (MonoBehaviour b in fresh)
			Send(b, "Awake");
		// Behaviours is read again because Awake may have made or removed objects; Start goes only
		// to this frame's newcomers still present.
		foreach (MonoBehaviour b in Behaviours().Where(fresh.Contains))
			Send(b, "Start");
		Collider body = (Collider)player.GetComponent(typeof(Collider));
		foreach (GameObject trigger in reach.Keys)
		{
			// At distances 4, 3 and 6 over three frames a trigger gets Enter, Stay, then Exit;
			// outside reach on both frames it gets nothing.
			bool was = inside.Contains(trigger), now = Vector3.Distance(trigger.transform.position, player.transform.position) <= reach[trigger];
			string message = now ? (was ? "OnTriggerStay" : "OnTriggerEnter") : (was ? "OnTriggerExit" : null);
			if (now)
				inside.Add(trigger);
			else
				inside.Remove(trigger);
			// Only behaviours on the trigger itself are told, never the Player's. A handler must
			// take one parameter, as Invoke is given the Collider.
			if (message != null)
				foreach (MonoBehaviour b in Behaviours().Where(b => b.gameObject == trigger))
					Send(b, message, body);
		}
		// The list is copied because Resume adds to routines; the 0.001 s slack absorbs float
		// drift in the summed Time.time.
		foreach ((IEnumerator routine, float at) due in routines.Where(r => r.at <= Time.time + 0.001f).ToList())
		{
			routines.Remove(due);
			Resume(due.routine);
		}
		foreach (MonoBehaviour b in Behaviours())
			Send(b, "Update");
		foreach (MonoBehaviour b in Behaviours())
			Send(b, "LateUpdate");
		Input.NextFrame();
	}

	static MonoBehaviour[] Behaviours() => Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToArray();

	// A message that returns an IEnumerator runs as a coroutine.
	static void Send(MonoBehaviour behaviour, string message, params object[] args)
	{
		// GetMethod(string) finds public methods only; a disabled behaviour gets no message at
		// all.
		MethodInfo method = behaviour.GetType().GetMethod(message);
		if (method != null && behaviour.enabled && method.Invoke(behaviour, args) is IEnumerator routine)
			Resume(routine);
	}

	// Runs a coroutine to its next yield; it goes on after a WaitForSeconds' seconds, else the next frame.
	static void Resume(IEnumerator routine)
	{
		// Yielding new WaitForSeconds(1.5f) at time 2 brings the routine back in the first frame
		// reaching 3.5 less the slack. Any other value waits one frame, and a finished routine is
		// not queued again.
		if (routine.MoveNext())
			routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? frameTime)));
	}

	public static void Run(float seconds)
	{
		// Half a frame comes off the end so float drift neither adds nor drops a frame: Run(1.6f)
		// from time 0 makes 80 frames.
		for (float end = Time.time + seconds - frameTime / 2; Time.time < end;)
			Frame();
	}

	public static void Tap(KeyCode key)
	{
		Input.SetKey(key, true);
		Frame();
		Input.SetKey(key, false);
		Frame();
	}

	public static void FlyTo(float x, float y, float z)
	{
		Vector3 to = new Vector3(x, y, z);
		// Each step covers min(1, 0.4 / left) of the way, so 0.4 units until the last lands on the
		// target. From z 0 to 30 that takes 75 frames, and a Player already there runs none.
		for (float left; (left = Vector3.Distance(to, player.transform.position)) > 0.001f; Frame())
			player.transform.position = player.transform.position + (to - player.transform.position) * Math.Min(1, flySpeed * frameTime / left);
	}
}
