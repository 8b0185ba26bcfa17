using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Classic mode: the manager with its pause, enemy planes, bullets, pickups and backgrounds, run
/// through the stand-in's loop, with collisions delivered as the physics would.
/// </summary>
public class ClassicModeTests
{
	public ClassicModeTests()
	{
		Engine.Reset();
		GameState.IsPause = false;
	}

	/// <summary>
	/// ClassicScene sets this field, and each test that uses it calls ClassicScene first.
	/// </summary>
	static GameMananger manager;

	// The classic scene's manager, its score text, the pause dialog and the pause button.
	static (GameObject dialog, GameObject pauseButton, GameObject continueButton) ClassicScene()
	{
		var dialog = new GameObject("pause dialog");
		dialog.SetActive(false);
		var pauseButton = new GameObject("pause");
		var continueButton = new GameObject("continue");
		continueButton.SetActive(false);
		new GameObject("pause").AddComponent<GamePause>().pauseDlg = dialog;
		GameStateButton button = new GameObject("state button").AddComponent<GameStateButton>();
		button.pauseButton = pauseButton;
		button.continueButton = continueButton;
		var ui = new GameObject("manager");
		manager = ui.AddComponent<GameMananger>();
		manager.scoreText = ui.AddComponent<Text>();
		// One frame runs before the test acts, so the new components have started.
		Engine.Frame(0.02f);
		return (dialog, pauseButton, continueButton);
	}

	static GameObject At(string name, float x, float y)
	{
		var gameObject = new GameObject(name);
		gameObject.transform.position = new Vector3(x, y, 0);
		return gameObject;
	}

	/// <summary>
	/// This is a rotation about z only, so the shot stays in the x-y plane.
	/// </summary>
	static Quaternion Turned(float degrees)
	{
		Quaternion rotation = Quaternion.identity;
		rotation.eulerAngles = new Vector3(0, 0, degrees);
		return rotation;
	}

	[Fact]
	public void ManagerCountsScoreAndKillsAndEscapePausesThenContinues()
	{
		var (dialog, pauseButton, continueButton) = ClassicScene();
		manager.addScore(10);
		manager.addScore(5);
		manager.addKill(1);
		manager.addKill(1);
		// The score text shows the sum, 10 + 5. Each addKill(1) call adds one kill.
		Assert.Equal(("15", 2), (manager.scoreText.text, manager.kill));

		Engine.Press(KeyCode.Escape);
		Engine.Frame(0.02f);
		// Pausing sets timeScale to 0, shows the dialog and continue button, hides the pause
		// button and sets IsPause. The second Escape undoes all of it.
		Assert.Equal((0f, true, true, false, true), (Time.timeScale, dialog.activeSelf, continueButton.activeSelf, pauseButton.activeSelf, GameState.IsPause));

		Engine.Press(KeyCode.Escape);
		Engine.Frame(0.02f);
		Assert.Equal((1f, false, false, true, false), (Time.timeScale, dialog.activeSelf, continueButton.activeSelf, pauseButton.activeSelf, GameState.IsPause));
	}

	static Enemy Plane(EnemyType type, int life, int score, float speed, float y = 0)
	{
		GameObject plane = At("plane", 0, y);
		plane.tag = "Enemy";
		plane.AddComponent<Animator>();
		Enemy enemy = plane.AddComponent<Enemy>();
		(enemy.planeType, enemy.life, enemy.score, enemy.speed) = (type, life, score, speed);
		return enemy;
	}

	[Fact]
	public void PlanesFallAtASpeedSteppedByTheGameScoreAndGoBelowTheScreen()
	{
		ClassicScene();
		Enemy plane = Plane(EnemyType.smallEnemy, 1, 500, 3);
		// This plane starts low enough that a single 0.1 s frame removes it.
		Enemy leaving = Plane(EnemyType.smallEnemy, 1, 0, 1, -5.3f);

		Engine.Frame(0.1f);
		// Speed 3 over 0.1 s gives a fall of 0.3.
		Assert.Equal(-0.3f, plane.transform.position.y, 4);
		Assert.DoesNotContain(leaving.gameObject, Engine.Objects);

		// The plane's own score of 500 only counts once it is killed. At a game score of 250 the
		// fall stays 0.3 per frame; at 500 it becomes 0.4, one unit per second faster.
		manager.addScore(250);
		Engine.Frame(0.1f);
		Assert.Equal(-0.6f, plane.transform.position.y, 4);

		manager.addScore(250);
		Engine.Frame(0.1f);
		Assert.Equal(-1.0f, plane.transform.position.y, 4);
	}

	[Theory]
	[InlineData(EnemyType.smallEnemy, false, 0.25f)]
	[InlineData(EnemyType.middleEnemy, true, 0.25f)]
	[InlineData(EnemyType.bigEnemy, true, 0.42f)]
	public void PlaneTakesOneLifeAHitAndDiesThroughItsOwnPathPayingOnce(EnemyType type, bool showsHit, float dying)
	{
		ClassicScene();
		Enemy enemy = Plane(type, 2, 300, 0);
		Animator animator = enemy.GetComponent<Animator>();

		enemy.gameObject.SendMessage("Behit");
		Engine.Frame(0.02f);
		Assert.Equal((1, showsHit, false), (enemy.life, animator.GetBool("Hited"), animator.GetBool("Dead")));

		enemy.gameObject.SendMessage("Behit");
		Engine.Frame(0.02f);
		Assert.True(animator.GetBool("Dead"));
		// The plane is still present just before its dying time, which is 0.25 s, or 0.42 s for a
		// big plane.
		Engine.Frame(dying - 0.05f);
		Assert.Contains(enemy.gameObject, Engine.Objects);
		Engine.Frame(0.05f);
		// The extra frame lets the removal that was due at the end of the dying time take effect.
		Engine.Frame(0.02f);
		Assert.DoesNotContain(enemy.gameObject, Engine.Objects);
		// The plane pays once even though it was hit twice: score 300 and one kill.
		Assert.Equal(("300", 1), (manager.scoreText.text, manager.kill));
	}

	[Fact]
	public void BombKillsAPlaneWhateverItsLife()
	{
		ClassicScene();
		// The bomb kills the plane at once, even with nine lives left.
		Enemy enemy = Plane(EnemyType.middleEnemy, 9, 100, 0);

		enemy.gameObject.SendMessage("bomb_explode");
		Engine.Frame(0.02f);

		Assert.True(enemy.GetComponent<Animator>().GetBool("Dead"));
		Assert.Equal(1, manager.kill);
	}

	[Fact]
	public void PlayerBulletFliesUpHitsOnlyEnemiesAndGoesPastTheTop()
	{
		ClassicScene();
		Enemy enemy = Plane(EnemyType.middleEnemy, 5, 100, 0);
		enemy.gameObject.AddComponent<Collider2D>();
		Collider2D pickup = At("pickup", 0, 0).AddComponent<Collider2D>();
		Bullet bullet = At("bullet", 0, 0).AddComponent<Bullet>();
		// A bullet moves 1 unit in 0.1 s, or 10 per second, so one starting at 4.3 passes the top
		// and is removed.
		Bullet leaving = At("bullet", 1, 4.3f).AddComponent<Bullet>();

		Engine.Frame(0.1f);
		Assert.Equal(1, bullet.transform.position.y, 4);
		Assert.DoesNotContain(leaving.gameObject, Engine.Objects);

		// A collider on an object that is not tagged Enemy leaves the bullet in play.
		bullet.gameObject.SendMessage("OnTriggerEnter2D", pickup);
		Engine.Frame(0.02f);
		Assert.Contains(bullet.gameObject, Engine.Objects);
		bullet.gameObject.SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
		Engine.Frame(0.02f);
		Assert.DoesNotContain(bullet.gameObject, Engine.Objects);
		// One hit takes exactly one life, so 5 becomes 4.
		Assert.Equal(4, enemy.life);
	}

	[Fact]
	public void PickupFallsAtItsSpeedAndGoesBelowTheScreen()
	{
		Award award = At("pickup", 0, 0).AddComponent<Award>();
		// The pickup falls 1.5 per second, so one starting at -4.4 ends the second below the
		// screen and is removed.
		Award leaving = At("pickup", 0, -4.4f).AddComponent<Award>();

		Engine.Frame(1);

		Assert.Equal(-1.5f, award.transform.position.y, 4);
		Assert.DoesNotContain(leaving.gameObject, Engine.Objects);
	}

	// A shot turned 90 degrees flies sideways, the way its own axis points; it freezes while paused,
	// goes below y -4.6, and a hit on the player plays the clip and ends it 0.2 s later.
	static void Shot<T>(float sideways, float downTurn) where T : MonoBehaviour, new()
	{
		var clip = new AudioClip();
		T shot = At("shot", 0, 0).AddComponent<T>();
		shot.transform.rotation = Turned(90);
		typeof(T).GetField("Speed").SetValue(shot, 2f);
		typeof(T).GetField("PlayerDamage").SetValue(shot, clip);
		// The turn makes this shot fly down along its own axis, so it crosses -4.6 in the first
		// second.
		T leaving = At("shot", 0, -4.5f).AddComponent<T>();
		leaving.transform.rotation = Turned(downTurn);
		Collider player = At("player", 0, 0).AddComponent<Collider>();
		player.gameObject.tag = "RealPlayer1";
		Collider other = At("pickup", 0, 0).AddComponent<Collider>();

		Engine.Frame(1);
		// EnemyBullet's down axis and BossBulletContr's up axis point toward +x and -x after the
		// 90 degree turn. Speed 2 over 1 s moves the shot 2 units.
		Assert.Equal(sideways * 2, shot.transform.position.x, 4);
		Assert.DoesNotContain(leaving.gameObject, Engine.Objects);
		GameState.IsPause = true;
		Engine.Frame(1);
		Assert.Equal(sideways * 2, shot.transform.position.x, 4);
		GameState.IsPause = false;

		// Only a collider tagged RealPlayer1 plays the clip.
		shot.gameObject.SendMessage("OnTriggerEnter", other);
		Assert.Empty(Engine.Played);
		shot.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.Equal(new[] { clip }, Engine.Played);
		Engine.Frame(0.15f);
		Assert.Contains(shot.gameObject, Engine.Objects);
		Engine.Frame(0.1f);
		Assert.DoesNotContain(shot.gameObject, Engine.Objects);
	}

	[Fact]
	public void EnemyBulletFliesAlongItsOwnDownAxis() => Shot<EnemyBullet>(1, 0);

	[Fact]
	public void BossBulletFliesAlongItsOwnUpAxis() => Shot<BossBulletContr>(-1, 180);

	[Fact]
	public void BackgroundsScrollAndWrap()
	{
		BackgroundController up = At("background", 1, 0).AddComponent<BackgroundController>();
		up.Speed = 2;
		// The background moves to 8.6 + 2 × 0.1 = 8.8, then wraps by subtracting 25.86, giving
		// -17.06, and its x is set to 0.
		BackgroundController wrapping = At("background", 1, 8.6f).AddComponent<BackgroundController>();
		wrapping.Speed = 2;
		HelpBgController left = At("help background", 0, 1).AddComponent<HelpBgController>();
		left.Speed = 2;
		// The help background moves to -5.5 - 0.2 = -5.7, then wraps by adding 10.9, giving 5.2,
		// and its y is set to 0.
		HelpBgController leftWrapping = At("help background", -5.5f, 1).AddComponent<HelpBgController>();
		leftWrapping.Speed = 2;

		Engine.Frame(0.1f);

		Assert.Equal((1f, 0.2f), (up.transform.position.x, up.transform.position.y));
		Assert.Equal((0f, -17.06f), (wrapping.transform.position.x, wrapping.transform.position.y));
		Assert.Equal((-0.2f, 1f), (left.transform.position.x, left.transform.position.y));
		Assert.Equal((5.2f, 0f), (leftWrapping.transform.position.x, leftWrapping.transform.position.y));
	}
}
