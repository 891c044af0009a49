/// <summary>
/// Scale and vertical shift applied to the level's screens; 1 and 0 leave them as laid out.
/// </summary>
public class ConfigInfo {

	public static float globalScaleUp = 1;
	public static float globalMoveUp = 0;
}
