/// <summary>
/// How a game ended, passed to ShowPostGameScreen; Lost is its only value.
/// </summary>
public enum EndGameState {
	Lost
}
