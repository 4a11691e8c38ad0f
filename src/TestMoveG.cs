/*
 * Sets the 2D rigidbody's velocity each frame from four direction flags; when several are set,
 * later checks override earlier ones, so down beats up, left and right.
 */
using UnityEngine;

public class TestMoveG : MonoBehaviour 
{


	//임시+현재쓰이지안음ㅇㅇ
	public bool rightMove;
	public bool leftMove;
	public bool upMove;
	public bool downMove;


	public float moveSpeed = 3;





	// Update is called once per frame
	void Update () 
	{
		if(rightMove)
		{
			rigidbody2D.velocity = Vector2.right * moveSpeed;
		}

		if(leftMove)
		{
			rigidbody2D.velocity = -Vector2.right * moveSpeed;
		}

		if(upMove)
		{
			rigidbody2D.velocity = Vector2.up * moveSpeed;
		}

		if(downMove)
		{
			rigidbody2D.velocity = -Vector2.up * moveSpeed;
		}



	}
}
