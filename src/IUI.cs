/// <summary>
/// The screen every controller refreshes once the game's state has changed.
/// </summary>
public interface IUI {
	void UpdateUI();
}
