/*
 * Makes the fireball face its vertical motion. Its y scale is negative while falling and positive
 * otherwise. On touching an object named "block", it holds still for a wait and is then launched
 * upward at upScale.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Fireball : MonoBehaviour {

    public float upScale;
    public float firstWaitTIme = 1f;
    public float upTime = 3f;

    void Update()
    {
            // Only the sign of the scale flips, so its size is kept.
            if (rigidbody2D.velocity.y < 0)
            {
                if (transform.localScale.y > 0)
                {
                    transform.localScale = (new Vector2(transform.localScale.x, transform.localScale.y * -1));
                }
            }

            else
            {
                if (transform.localScale.y < 0)
                {
                    transform.localScale = (new Vector2(transform.localScale.x,  transform.localScale.y * -1));

                }
            }
            
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.name == "block")
        {
            // Kinematic mode takes the body out of gravity and physics while it waits.
            rigidbody2D.isKinematic = true;
            StartCoroutine("FireballUp");
        }
    }


    IEnumerator FireballUp()
    {
        yield return new WaitForSeconds(firstWaitTIme);
        rigidbody2D.velocity = Vector2.up * upScale;
        rigidbody2D.isKinematic = false;
        // The first launch waits firstWaitTIme (1 s by default). Every later landing waits upTime
        // (3 s by default).
        firstWaitTIme = upTime;
        StopCoroutine("FireballUp");
    }


}
