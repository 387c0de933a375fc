/// <summary>
/// Shared scene, level and ship state, plus preference key names.
/// </summary>
public static class GlobalVariables
{
	public static string sSceneToBeLoaded, sTotalUnlockedLevels = "TotalUnlockedLevels", NoAdsDone = "NoAdsDone";
	public static int iCurrentLevel = 1, iTotalLevels = 10, iCurrentShipSelected;
}
