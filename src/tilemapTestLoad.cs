/*
 * Keeps one persistent instance across scene loads and destroys later duplicates; static nowStage
 * holds the current stage name.
 */
using UnityEngine;

public class tilemapTestLoad : MonoBehaviour 
{
	public GameObject[] stage;
	public static tilemapTestLoad instance;

	public static string nowStage = null;
	
	void Awake()
	{
		if(instance != null)
		{
			Destroy(gameObject);
			return;
		}
		
		instance = this;
		DontDestroyOnLoad(this);
	}
	
	
	
}
