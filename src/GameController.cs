/// <summary>
/// The main menu's choice, kept for the game scene; missions count from 1.
/// </summary>
public class GameController {

	public int SelectedGun;
	public int SelectedMission = 1;
}
