/*
 * Runs a rising-bubble cycle over a magma texture. SetInitBubble places the bubble at a random x
 * below the magma with a random size and speed. Update raises it until a stop height, then plays
 * the pop animation. When that animation ends, it resets the bubble.
 */
using UnityEngine;

public class Main_MagmaBubble : MonoBehaviour {

    public UITexture spMagma;
    public UISprite spBubble;
    public UISpriteAnimation spAnimBubble;

    float ranX;
    float sizeRan;
    public bool moveBubble;
    public bool animState;
    float pos;
    public float moveSpeed = 4f;

    void Start()
    {
        spAnimBubble.Pause();
        SetInitBubble();
    }

    void Update()
    {
        if (moveBubble)
        {
            spBubble.transform.localPosition += Vector3.up * Time.deltaTime * moveSpeed;

            // The stop height comes from the size. For example, sizeRan 0.25 gives pos 2.5, so the
            // bubble stops at y = -2.5.
            if (spBubble.transform.localPosition.y >= -pos)
            {
                moveBubble = false;
                spAnimBubble.Play();
                animState = true;
            }
        }

        // animState makes sure the reset happens once, only after a played animation has finished.
        if (animState && !spAnimBubble.isPlaying)
        {
            animState = false;
            SetInitBubble();
        }
    }
    void SetInitBubble()
    {
        //랜덤 생성 초기 위치를 잡아준다.
        ranX = Random.Range(-spMagma.localSize.x / 2.5f, spMagma.localSize.x / 2.5f);
        sizeRan = Random.Range(0.2f, 0.3f);
        moveSpeed = Random.Range(10f, 30f);
        spBubble.transform.localPosition = new Vector2(ranX, -spMagma.localSize.y / 1.5f);
        spBubble.transform.localScale = Vector2.one * sizeRan;
        pos = sizeRan * 10;
        // This restores the first frame before the next rise.
        spBubble.spriteName = "bubble01";
        moveBubble = true;
    }
}
