/// <summary>
/// Tests show that only smallEnemy skips the hit animation, and that bigEnemy takes longer to die.
/// </summary>
public enum EnemyType {
	smallEnemy,
	middleEnemy,
	bigEnemy
}
