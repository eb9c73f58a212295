/// <summary>
/// A watched ad adds as many credits as the level earned.
/// </summary>
public class AdManager {
	public static int AdCalculatedCreditBonus {
		get
		{
			return CreditsManager.Instance.levelCredits;
		}
	}
}
