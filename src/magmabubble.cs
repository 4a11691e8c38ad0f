/*
 * Animates a bubble rising from the magmacol child of its parent. Start places it at a random x
 * within that collider's width at the collider's y, with a random size and speed. Update moves it
 * up each frame. Once it has risen more than half the collider's height, it stops, switches the
 * animator to pop, and calls MagmaInit 0.5 s later to respawn it with new random values.
 */
using UnityEngine;

public class magmabubble : MonoBehaviour 
{
	private Animator _ani;
	private Transform magma;
	private Transform magmacol;
	
	private float rise_x;
	private float rise_y;
	
	private float magma_x;
	private float magma_y;
	
	private float upSpeed=3;
	
	// Use this for initialization
	void Start () 
	{
		_ani = GetComponent<Animator>();
		magma = transform.parent.GetComponentInParent<Transform>();
		magmacol = magma.FindChild("magmacol");
				
		// Half the collider width minus 0.5 keeps the bubble inside the edges; for example, a
		// scale.x of 6 gives a range of ±2.5.
		magma_x = Mathf.Abs(magmacol.localScale.x/2 - 0.5f);
		magma_y = Mathf.Abs(magmacol.localScale.y/2);

		transform.localPosition = new Vector2(Random.Range(-magma_x,magma_x),magmacol.transform.localPosition.y);

		float Bubble_scale = Random.Range(0.3f,1.1f);
		// Dividing by lossyScale cancels the parents' scale, so the bubble's world size comes out
		// at about Bubble_scale.
		transform.localScale = new Vector2(transform.localScale.x / transform.lossyScale.x * Bubble_scale, 
		                                   transform.localScale.y / transform.lossyScale.y * Bubble_scale);

		upSpeed = Random.Range(1.5f,8.0f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		rise_y = Mathf.Abs(magmacol.transform.localPosition.y- transform.localPosition.y);
	
		transform.localPosition = new Vector2(transform.localPosition.x,transform.localPosition.y + upSpeed * Time.deltaTime);
		
		// upSpeed != 0 makes the pop fire only once; the speed stays 0 until MagmaInit restores
		// it.
		if(rise_y > magma_y && upSpeed != 0)
		{
			upSpeed = 0;
			transform.localPosition = new Vector2(transform.localPosition.x,magma_y);
			
			_ani.SetBool("Is Idle",false);
			_ani.SetBool("Is Pop",true);

			// Invoke calls MagmaInit by name, so renaming that method breaks the respawn silently.
			Invoke("MagmaInit",0.5f);
		}
	}

	void MagmaInit()
	{
		float Bubble_scale = Random.Range(0.3f,1.1f);

		transform.localPosition = new Vector2(Random.Range(-magma_x,magma_x),magmacol.transform.localPosition.y);

		transform.localScale = new Vector2(transform.localScale.x / transform.lossyScale.x * Bubble_scale, 
		                                   transform.localScale.y / transform.lossyScale.y * Bubble_scale);
		// Puts the animator back into idle before the bubble rises again.
		_ani.SetBool("Is Idle",true);
		_ani.SetBool("Is Pop",false);

		upSpeed = Random.Range(1.5f,8.0f);
	}
}
