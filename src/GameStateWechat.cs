public enum GameStateWechat {
	Running,
	Pause
}
