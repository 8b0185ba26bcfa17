using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part of a boss scene: builds in code what the scene would hold, and delivers hits
/// as the physics would.
/// </summary>
public static class BossScene
{
	// What each boss's BossBullet holds, by index: B a bullet container, L a beam.
	static readonly string[] BossBulletLayout = { "BBL", "BBL", "BBL", "BBL", "BBL", "BBL", "BBL", "BBL", "BBBLL", "BBBLL", "BBBBLLL", "BBBBLL" };

	static Collider playerBullet;

	/// <summary>The boss object with BossNContr, its prefabs, and the player the scene provides.</summary>
	public static GameObject Build(int n)
	{
		var player = new GameObject("player") { tag = "RealPlayer1" };
		player.transform.position = new Vector3(-2, -3.5f, 0);
		player.AddComponent<Collider>();
		GameState.IsLive = true;
		playerBullet = new GameObject("player bullet") { tag = "PlayerBullet" }.AddComponent<Collider>();

		var boss = new GameObject("boss" + n);
		boss.transform.position = new Vector3(0, 5, 0);
		boss.AddComponent<Collider>();
		Type type = Type.GetType("Boss" + n + "Contr, Game");
		object contr = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(boss, null);

		GameObject bullets = BulletContainer();
		GameObject beam = Engine.Prefab(new GameObject("beam"));
		GameObject warning = Engine.Prefab(new GameObject("warning"));
		FieldInfo tishi = type.GetField("TishiPrefab");
		tishi.SetValue(contr, tishi.FieldType.IsArray ? new[] { warning, warning } : warning);
		type.GetField("BossBullet").SetValue(contr, Array.ConvertAll(BossBulletLayout[n - 1].ToCharArray(), c => c == 'B' ? bullets : beam));
		type.GetField("BossExplodePrefab").SetValue(contr, Engine.Prefab(new GameObject("explosion")));
		type.GetField("ShuiJingPrefab").SetValue(contr, Engine.Prefab(new GameObject("crystal")));
		return boss;
	}

	// Three bullets whose own up axis points down, side by side under one parent.
	static GameObject BulletContainer()
	{
		var container = new GameObject("bullets");
		var turned = Quaternion.identity;
		turned.eulerAngles = new Vector3(0, 0, 180);
		var damage = new AudioClip();
		for (int i = -1; i <= 1; i++)
		{
			var bullet = new GameObject("boss bullet") { tag = "BossBullet" };
			bullet.AddComponent<Collider>();
			BossBulletContr contr = bullet.AddComponent<BossBulletContr>();
			contr.Speed = 3;
			contr.PlayerDamage = damage;
			bullet.transform.SetParent(container.transform);
			bullet.transform.localPosition = new Vector3(0.3f * i, 0, 0);
			bullet.transform.localRotation = turned;
		}
		return Engine.Prefab(container);
	}

	/// <summary>A player bullet reaching the boss: delivered only while the boss's collider is on.</summary>
	public static void Hit(GameObject boss)
	{
		if (boss.GetComponent<Collider>().enabled)
			boss.SendMessage("OnTriggerEnter", playerBullet);
	}
}
