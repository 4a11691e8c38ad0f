/*
 * While the player is in water and waterCheck is set, moves the player sideways at speed units per
 * second; left wins if both flags are set.
 */
using UnityEngine;

public class WaterCtrl : MonoBehaviour {
	
	PlayerCtrl player;
	
	[HideInInspector]public bool waterCheck;
	
	public bool left;
	public bool right;
	
	public float speed = 3;
	
	// Use this for initialization
	void Start () 
	{
		player = GameObject.FindGameObjectWithTag("PLAYER").GetComponent<PlayerCtrl>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(player.waterChk)
		{
			if(waterCheck)
			{
				if(left)
				{
					player.transform.localPosition = new Vector2(player.transform.localPosition.x + (-1) * speed * Time.deltaTime, player.transform.localPosition.y);
				}
				else if(right)
				{
					player.transform.localPosition = new Vector2 (player.transform.localPosition.x + speed * Time.deltaTime, player.transform.localPosition.y);
				}
			}
		}
		else
		{
			// Leaving water clears waterCheck, so the push stops until something sets it again.
			waterCheck = false;
		}
	}
}
