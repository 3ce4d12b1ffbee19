// Stand-in for the loading-screen asset: loads the named scene at once.
using UnityEngine;
using UnityEngine.SceneManagement;

public class bl_SceneLoader : MonoBehaviour
{
	public void LoadLevel(string level)
	{
		SceneManager.LoadScene(level);
	}
}
