/*
 * Tests drive the orb scripts and LineGenerator through the stub engine by sending each message by
 * hand, never calling Physics.Simulate. Orb makes a started copy of the prefab. Stay sends stays,
 * then Update, and returns the drawn vertices. Line is the three-point path expected for one
 * connection. Physics.scene is static and shared, and Orb adds to it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests
{
	static GameObject Orb(float x, float y)
	{
		var orb = (GameObject)Object.Instantiate(Program.Prefab(), new Vector3(x, y, 0), Quaternion.identity);
		orb.SendMessage("Start");
		return orb;
	}

	// Sends that many stays, then Update; returns what the orb draws.
	static Vector3[] Stay(GameObject orb, GameObject other, int calls)
	{
		for (int i = 0; i < calls; i++)
		{
			orb.SendMessage("OnTriggerStay", other.GetComponent<Collider>());
		}
		orb.SendMessage("Update");
		return orb.GetComponent<LineRenderer>().vertices;
	}

	static Vector3[] Line(GameObject orb, GameObject other)
	{
		return new[] { orb.transform.position, other.transform.position, orb.transform.position };
	}

	[Fact]
	public void AwakeSpawnsCopiesOnWholePointsOfTheSquare()
	{
		var generator = new GameObject().AddComponent<LineGenerator>();
		generator.PrimitiveInstance = Program.Prefab();
		generator.CountOfPrimitive = 100;
		// The scene is cleared after the generator and prefab are made, since neither enters it,
		// so the count holds only what Awake adds.
		Physics.scene.Clear();
		generator.gameObject.SendMessage("Awake");
		Assert.Equal(100, Physics.scene.Count);
		// Every copy must sit at z 0, with whole-number x and y from -20 to 19.
		Assert.All(Physics.scene, o => Assert.True(o.transform.position.z == 0
			&& new[] { o.transform.position.x, o.transform.position.y }.All(c => c == (int)c && c >= -20 && c < 20)));
	}

	[Fact]
	public void PushDriftsAndTurnsBackOnceAtEachEdge()
	{
		var orb = Orb(0, 0);
		var body = orb.GetComponent<Rigidbody>();
		orb.SendMessage("FixedUpdate");
		var push = body.velocity;
		orb.SendMessage("FixedUpdate");
		Assert.Equal(push, body.velocity);
		// At each edge the first FixedUpdate may turn, and the next two must point back: negative
		// velocity at 25, positive at -25.
		foreach (var edge in new[] { -25f, 25f, -25f })
		{
			orb.transform.position = new Vector3(edge, edge, 0);
			orb.SendMessage("FixedUpdate");
			for (int i = 0; i < 2; i++)
			{
				orb.SendMessage("FixedUpdate");
				Assert.True(body.velocity.x * edge < 0 && body.velocity.y * edge < 0);
			}
		}
	}

	[Fact]
	public void StayConnectsOnThe101stCallAndRefreshes()
	{
		var orb = Orb(0, 0);
		var other = Orb(2, 1);
		Assert.Empty(Stay(orb, other, 100));
		Assert.Equal(Line(orb, other), Stay(orb, other, 1));
		other.transform.position = new Vector3(1, 2, 0);
		Assert.Equal(Line(orb, other), Stay(orb, other, 101));
		// A collider whose object has no tag must leave the line as it was.
		var tagless = new GameObject();
		tagless.AddComponent<SphereCollider>();
		Assert.Equal(Line(orb, other), Stay(orb, tagless, 101));
	}

	[Fact]
	public void UpdateDrawsEachLineAndExitDropsThatOneOnly()
	{
		var orb = Orb(0, 0);
		var first = Orb(2, 0);
		var second = Orb(0, 2);
		Stay(orb, first, 101);
		Assert.Equal(Line(orb, first).Concat(Line(orb, second)), Stay(orb, second, 101));
		// The second exit is from an orb with no line left, and changes nothing.
		for (int i = 0; i < 2; i++)
		{
			orb.SendMessage("OnTriggerExit", first.GetComponent<Collider>());
			Assert.Equal(Line(orb, second), Stay(orb, first, 0));
		}
	}
}
