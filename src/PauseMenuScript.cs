using UnityEngine;

/// <summary>
/// Sits on the pause dialog. The timer stands still while isGamePaused is set.
/// </summary>
public class PauseMenuScript : MonoBehaviour
{
	public static bool isGamePaused;
}
