/// <summary>
/// Game state carried across scene loads: the baking step flags, the chosen kid and cake.
/// </summary>
public class GameManager {

	private static GameManager instance;

	public static GameManager Instance {
		get {
			if (instance == null) {
				instance = new GameManager ();
			}
			return instance;
		}
	}

	public bool MainBowl;
	public bool BigBowl;
	public bool MiddleBowl;
	public bool SmallBowl;
	public bool RibnRect;
	public bool BowlLayer;
	public bool SpoonBaking1;
	public bool SpoonBaking2;
	public bool b_ExitDialogEnable;
	public bool b_IsFirstTime;
	public int kid;
	public int CakeSelect;
}
