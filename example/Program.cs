using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs a boss fight as the engine would: dotnet run --project example -- N (N from 1 to 12).
/// </summary>
public static class Program
{
	const float FrameSeconds = 0.02f;

	public static int Main(string[] args)
	{
		int n = 1;
		if (args.Length > 0 && (!int.TryParse(args[0], out n) || n < 1 || n > 12))
		{
			Console.WriteLine("Give a boss number from 1 to 12.");
			return 1;
		}
		GameObject boss = BossScene.Build(n);
		MonoBehaviour contr = boss.GetComponent<MonoBehaviour>();
		Console.WriteLine($"Boss {n}, health {GameState.BossHealth[n - 1]}");

		float arrived = -1;
		bool exploded = false;
		for (int frame = 1; Engine.Objects.Contains(boss); frame++)
		{
			float time = frame * FrameSeconds;
			Engine.Frame(FrameSeconds);
			if (arrived < 0 && boss.transform.position.y <= 2.25f)
				arrived = time;
			// After the first full cycle, a volley of five player bullets each frame.
			if (arrived >= 0 && time > arrived + 18)
				for (int i = 0; i < 5; i++)
					BossScene.Hit(boss);
			if (!exploded && !boss.GetComponent<Collider>().enabled)
			{
				exploded = true;
				Console.WriteLine($"{time,6:F2} s  the boss explodes");
			}
			if (frame % 50 == 0)
				Console.WriteLine($"{time,6:F2} s  boss at {boss.transform.position}  health {contr.GetType().GetField("BossHealth").GetValue(contr)}  boss bullets {Engine.Objects.Count(o => o.GetComponent<BossBulletContr>() != null)}");
		}
		Console.WriteLine($"The boss is gone. Score {GameState.CurrentScore}, crystals {GameState.CurrentShuijing}, kills {GameState.KillEnemyNumber}, crystal pickups {Engine.Objects.Count(o => o.name == "crystal(Clone)")}");
		return 0;
	}
}
