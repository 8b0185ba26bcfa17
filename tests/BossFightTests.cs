using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The twelve boss fights, in the scene the example builds, hits delivered as its physics does.
/// </summary>
public class BossFightTests
{
	/// <summary>
	/// Frame length in seconds. With Descend's 200-frame cap, a boss has 4 s to reach its stop
	/// height.
	/// </summary>
	const float Step = 0.02f;

	public BossFightTests()
	{
		Engine.Reset();
		GameState.ReadyBackScene = true;
		GameState.IsPause = false;
		GameState.CurrentScore = 0;
		GameState.CurrentShuijing = 0;
		GameState.KillEnemyNumber = 0;
	}

	public static IEnumerable<object[]> Bosses => Enumerable.Range(1, 12).Select(n => new object[] { n });

	static object Field(GameObject boss, string name)
	{
		MonoBehaviour contr = boss.GetComponent<MonoBehaviour>();
		return contr.GetType().GetField(name).GetValue(contr);
	}

	static int Count(string name) => Engine.Objects.Count(o => o.name == name);

	static void Descend(GameObject boss)
	{
		// The loop stops once the boss is at or below 2.25. The cap keeps a boss that never gets
		// there from hanging the test; the asserts then fail instead.
		for (int i = 0; i < 200 && boss.transform.position.y > 2.25f; i++)
			Engine.Frame(Step);
	}

	static void Kill(GameObject boss)
	{
		// Death switches the collider off. The cap of 5000 hits bounds the loop if that never
		// happens.
		for (int i = 0; i < 5000 && boss.GetComponent<Collider>().enabled; i++)
			BossScene.Hit(boss);
	}

	[Theory]
	[MemberData(nameof(Bosses))]
	public void FightTakesItsHealthDescendsDiesAndPaysOnce(int n)
	{
		// With ReadyBackScene false, the boss starts at half its BossHealth entry, using integer
		// division (75 gives 37).
		GameState.ReadyBackScene = false;
		GameObject halved = BossScene.Build(n);
		Engine.Frame(Step);
		Assert.Equal(GameState.BossHealth[n - 1] / 2, Field(halved, "BossHealth"));
		Engine.Reset();
		GameState.ReadyBackScene = true;
		GameObject boss = BossScene.Build(n);

		Descend(boss);
		float y = boss.transform.position.y;
		Engine.Frame(Step);
		Assert.InRange(y, 2.15f, 2.25f);
		Assert.Equal(y, boss.transform.position.y);
		int health = (int)Field(boss, "BossHealth");
		Assert.Equal(GameState.BossHealth[n - 1], health);

		// One hit short of its health leaves the boss alive and unpaid. The five extra hits check
		// that payment happens once, not once per hit after death.
		for (int i = 1; i < health; i++)
			BossScene.Hit(boss);
		Assert.Equal(0, GameState.CurrentScore);
		for (int i = 0; i < 5; i++)
			BossScene.Hit(boss);

		// Boss n pays 1000n score, 200n crystals and one kill. Boss 3, for example, pays 3000 and
		// 600.
		Assert.Equal((1000 * n, 200 * n, 1), (GameState.CurrentScore, GameState.CurrentShuijing, GameState.KillEnemyNumber));
		Assert.Equal(36, Count("crystal(Clone)"));
		// The boss is removed between 0.75 s and 0.85 s after the killing hit.
		Engine.Frame(0.75f);
		Assert.Contains(boss, Engine.Objects);
		Engine.Frame(0.1f);
		Assert.DoesNotContain(boss, Engine.Objects);
	}

	// Runs one 18 s cycle and tells what each of its three phases did: S the sweep moved the boss,
	// A an aimed (turned) bullet was fired, L a warning marker or beam stood, - nothing.
	static string Cycle(GameObject boss)
	{
		var seen = new[] { "", "", "" };
		var bullets = new HashSet<GameObject>();
		float x = boss.transform.position.x;
		// The loop ends when mTime drops below its last value, which is where one cycle wraps
		// round.
		for (float last = -1, time; (time = (float)Field(boss, "mTime")) >= last; last = time)
		{
			// The cast truncates, so each phase is 6 s long: 0–5.99 is phase 0.
			int phase = (int)time / 6;
			if (phase < 3)
			{
				string did = "";
				if (boss.transform.position.x != x)
					did += "S";
				// Each aimed bullet is counted only once through the set. An up axis with an x
				// above 0.01 means the bullet was turned off vertical.
				if (Engine.Objects.Count(o => o.GetComponent<BossBulletContr>() != null && System.Math.Abs((o.transform.rotation * Vector3.up).x) > 0.01f && bullets.Add(o)) > 0)
					did += "A";
				if (Engine.Objects.Any(o => o.name == "warning(Clone)" || o.name == "beam(Clone)"))
					did += "L";
				foreach (char c in did.Where(c => !seen[phase].Contains(c)))
					seen[phase] += c;
			}
			x = boss.transform.position.x;
			Engine.Frame(Step);
		}
		return string.Concat(seen.Select(s => s == "" ? "-" : s));
	}

	[Theory]
	[InlineData(1, "SAL")]
	[InlineData(2, "ASL")]
	[InlineData(3, "LSA")]
	[InlineData(4, "LAS")]
	[InlineData(5, "SAL")]
	[InlineData(6, "ASL")]
	[InlineData(7, "LSA")]
	[InlineData(8, "LAS")]
	[InlineData(9, "SAL")]
	[InlineData(10, "ASL")]
	[InlineData(11, "LSA")]
	[InlineData(12, "LAS")]
	public void EachAttackHasItsOwnPhaseAndTheAimedOneNeedsALivePlayer(int n, string phases)
	{
		GameObject boss = BossScene.Build(n);
		// With no live player, no aimed bullet is fired, so each A phase reads "-".
		GameState.IsLive = false;
		Descend(boss);

		Assert.Equal(phases.Replace('A', '-'), Cycle(boss));
		GameState.IsLive = true;
		Assert.Equal(phases, Cycle(boss));
	}

	/// <summary>
	/// Each boss yields two cases, one for the warning markers and one for the beams.
	/// </summary>
	public static IEnumerable<object[]> BossesAndLeftovers => Enumerable.Range(1, 12).SelectMany(n => new[] { new object[] { n, "warning(Clone)" }, new object[] { n, "beam(Clone)" } });

	[Theory]
	[MemberData(nameof(BossesAndLeftovers))]
	public void MarkersAndBeamsGoWithTheExplosion(int n, string leftover)
	{
		GameObject boss = BossScene.Build(n);
		// The test waits up to 1000 frames (20 s) for the first marker or beam to appear, then
		// expects three of them.
		for (int i = 0; i < 1000 && Count(leftover) == 0; i++)
			Engine.Frame(Step);
		Assert.Equal(3, Count(leftover));

		Kill(boss);
		Engine.Frame(Step);

		Assert.Equal(0, Count(leftover));
	}
}
