// Does Unity's part: builds the scene that the scripts expect, then plays its frames.
using UnityEngine;

public class Program
{
	/// <summary>
	/// Also used by the tests. With radius 3, two copies get trigger messages once their centres
	/// are under 6 apart, because Physics.Simulate compares distance with the summed radii.
	/// </summary>
	public static GameObject Prefab()
	{
		var prefab = new GameObject();
		prefab.tag = "SphereOrb";
		prefab.AddComponent<Rigidbody>();
		prefab.AddComponent<LineRenderer>();
		prefab.AddComponent<SphereCollider>().radius = 3;
		prefab.AddComponent<SphereScript>();
		return prefab;
	}

	static void Main(string[] args)
	{
		var generator = new GameObject().AddComponent<LineGenerator>();
		generator.PrimitiveInstance = Prefab();
		if (args.Length > 0)
		{
			generator.CountOfPrimitive = int.Parse(args[0]);
		}
		// The generator is not in Physics.scene, so after Awake it gets no Start, FixedUpdate or
		// Update.
		generator.gameObject.SendMessage("Awake");
		var orbs = Physics.scene;
		orbs.ForEach(o => Debug.Log(o.GetInstanceID() + " " + o.transform.position));
		orbs.ForEach(o => o.SendMessage("Start"));
		int frames = args.Length > 1 ? int.Parse(args[1]) : 3000;
		// Each frame runs FixedUpdate, then a 0.02 s step that moves bodies and sends triggers,
		// then Update, so 3000 frames make 60 simulated seconds.
		for (int frame = 0; frame < frames; frame++)
		{
			orbs.ForEach(o => o.SendMessage("FixedUpdate"));
			Physics.Simulate(0.02f);
			orbs.ForEach(o => o.SendMessage("Update"));
		}
		foreach (var o in orbs)
		{
			Debug.Log(o.GetInstanceID() + " " + o.transform.position + " velocity " + o.GetComponent<Rigidbody>().velocity
				+ " lines " + string.Join(" ", o.GetComponent<LineRenderer>().vertices));
		}
	}
}
