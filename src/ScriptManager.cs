/// <summary>
/// The player's controls: the scripts register in Start, and the menu turns them off and the start
/// of a run on.
/// </summary>
public static class ScriptManager
{
	public static PlayerControllerScript playerController;
	public static CameraFollowScript cameraFollowScript;
	public static DebugCamraMove debugCameraMove;

	public static void TurnOnControl()
	{
		SetControl(true);
	}

	public static void TurnOffControl()
	{
		SetControl(false);
	}

	static void SetControl(bool isEnabled)
	{
		playerController.enabled = isEnabled;
		cameraFollowScript.enabled = isEnabled;
		debugCameraMove.enabled = isEnabled;
	}
}
