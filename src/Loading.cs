using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The scene name must match a scene added to the build settings, or the load fails.
/// </summary>
public class Loading : MonoBehaviour 
{
	/// <summary>
	/// When the continue button clicked.
	/// </summary>
	public void OnContinueClick ()
	{
		//Load Gun Battle Arena Scene
		SceneManager.LoadScene (Constant.GAME_SCENE);
	}
}
