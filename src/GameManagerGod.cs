//全ステージ共通の値
public class GameManagerGod {
	// GUI_PlayerEnergy shows it divided by 100.
	public static int energy;
}
