/// <summary>
/// Tells which of the two players an object belongs to.
/// </summary>
public enum PlayerFlag {
	Left = 0,
	Right = 1,
}
