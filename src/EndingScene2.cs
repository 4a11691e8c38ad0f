/*
 * Runs a scripted ending as a step machine, then returns to the main scene. edCount is the current
 * step and fSecond is the wait before the next one. Each time that wait passes, Update performs
 * one step, sets the next wait and restarts the clock. Steps 2–3, 4–5, 6–7 and 8–9 flip between
 * two images and jump back while the shared roofCount is under a limit, which gives a flicker.
 * After step 10 a screen fade covers everything and scMain is loaded.
 */
using UnityEngine;
using Holoville.HOTween;

public class EndingScene2 : MonoBehaviour {

    private UISprite uiSprite;

    public Transform endingPanel;
    private bool endingChk = true;
    private bool ending;
    private float fTime, fLastTime;
    public float fEdFade;
    /// <summary>
    /// This starts at 0, so step 0 runs on the first frame after the ending starts. Each step then
    /// sets the delay before the following step.
    /// </summary>
    private float fSecond;

    public static int edCount;
    /// <summary>
    /// All four flicker loops share this counter, so their limits of 3, 5, 8 and 10 are running
    /// totals. Starting from 0, the loops jump back 3, 2, 3 and 2 times.
    /// </summary>
    public int roofCount;

    void Start()
    {
        uiSprite = GameObject.Find("FadeInOut").GetComponent<UISprite>();

        // Static, so it is reset here before the first step runs.
        edCount = 0;

        endingPanel = GameObject.FindGameObjectWithTag("TOUCHCAMERA2").transform.FindChild("AC_Ending").FindChild("EndingPanel");

    }

    void Update()
    {

        if (endingChk)
        {
            //현재 씬 로딩이 완료됨을 체크

            GameObject.FindGameObjectWithTag("TOUCHCAMERA2").transform.FindChild("AC_Ending").gameObject.SetActive(true);
            endingChk = false;
            ending = true;
            fLastTime = Time.time;
        }

        if (ending)
        {
            fTime = Time.time;

            if (fTime - fLastTime > fSecond)
            {

                // Reached after step 10 and its 3 second wait. ending is cleared first so the fade
                // and scene load start only once.
                if (edCount >= 11)
                {
                    ending = false;
                    // The full screen sprite fades to opaque over 4 seconds, and scMain is loaded
                    // only then, behind a covered screen.
                    HOTween.To(uiSprite, 4f, new TweenParms().Prop("alpha", 1f).OnComplete(delegate {
                        Application.LoadLevel("scMain");
                    }));
                }
                else if (edCount == 0) 
                {
                    fSecond = 2f;
                    HOTween.To(endingPanel.transform.FindChild("Ending1").GetComponent<UITexture>(), fEdFade * 5, new TweenParms().Prop("alpha", 0f));
                    edCount++;
                
                }
                else if (edCount == 1)
                {
                    fSecond = 1.5f;
                    endingPanel.transform.FindChild("Ending2").gameObject.SetActive(true);
                    edCount++;
                }
                //전화 시작.
                else if (edCount == 2)
                {
                    endingPanel.transform.FindChild("Ending2").gameObject.SetActive(false);
                    endingPanel.transform.FindChild("Ending3").gameObject.SetActive(true);
                    endingPanel.transform.FindChild("Ending4").gameObject.SetActive(false);
                    fSecond = 0.2f;
                    edCount++;
                }
                else if (edCount == 3)
                {
                    endingPanel.transform.FindChild("Ending3").gameObject.SetActive(false);
                    endingPanel.transform.FindChild("Ending4").gameObject.SetActive(true);
                    // This jumps back to step 2, so Ending3 and Ending4 alternate every 0.2
                    // seconds. With roofCount starting at 0, this happens for 0, 1 and 2, and the
                    // fourth pass moves on.
                    if(roofCount < 3)
                    {
                        edCount--;
                        roofCount++;
                    }
                    else {
                        edCount++;
                    
                    }
                }
                else if (edCount == 4)
                {
                    endingPanel.transform.FindChild("Ending4").gameObject.SetActive(false);
                    endingPanel.transform.FindChild("Ending5").gameObject.SetActive(true);
                    endingPanel.transform.FindChild("Ending6").gameObject.SetActive(false);
                    fSecond = 0.4f;
                    edCount++; 
                }
                else if (edCount == 5)
                {
                    endingPanel.transform.FindChild("Ending5").gameObject.SetActive(false);
                    endingPanel.transform.FindChild("Ending6").gameObject.SetActive(true);
                    if (roofCount < 5)
                    {
                        edCount--;
                        roofCount++;
                    }
                    else {
                        edCount++;
                        // On leaving the loop, Ending5 is shown again for the 0.4 seconds before
                        // step 6.
                        endingPanel.transform.FindChild("Ending5").gameObject.SetActive(true);
                        endingPanel.transform.FindChild("Ending6").gameObject.SetActive(false);
                    }
                }
                else if (edCount == 6)
                {
                    endingPanel.transform.FindChild("Ending5").gameObject.SetActive(false);
                    endingPanel.transform.FindChild("Ending7").gameObject.SetActive(true);
                    endingPanel.transform.FindChild("Ending8").gameObject.SetActive(false);
                    fSecond = 0.4f;
                    edCount++;
                }
                else if (edCount == 7)
                {
                    endingPanel.transform.FindChild("Ending7").gameObject.SetActive(false);
                    endingPanel.transform.FindChild("Ending8").gameObject.SetActive(true);
                    if (roofCount < 8)
                    {
                        edCount--;
                        roofCount++;
                    }
                    else {
                        edCount++;
                        endingPanel.transform.FindChild("Ending7").gameObject.SetActive(true);
                        endingPanel.transform.FindChild("Ending8").gameObject.SetActive(false);
                    }
                }
                else if (edCount == 8)
                {
                    // Ending7, left on at step 7, stays visible under this flicker and is faded
                    // out with Ending10 at the end of step 9.
                    endingPanel.transform.FindChild("Ending9").gameObject.SetActive(true);
                    endingPanel.transform.FindChild("Ending10").gameObject.SetActive(false);
                    fSecond = 0.4f;
                    edCount++;
                }
                else if (edCount == 9)
                {
                    endingPanel.transform.FindChild("Ending9").gameObject.SetActive(false);
                    endingPanel.transform.FindChild("Ending10").gameObject.SetActive(true);
                    if (roofCount < 10)
                    {
                        edCount--;
                        roofCount++;
                    }
                    else
                    {
                        edCount++;
                        // The next step waits only the 0.4 seconds still in fSecond, so Ending11
                        // appears before these fades end whenever fEdFade * 3 exceeds 0.4.
                        HOTween.To(endingPanel.transform.FindChild("Ending7").GetComponent<UITexture>(), fEdFade * 3, new TweenParms().Prop("alpha", 0f));
                        HOTween.To(endingPanel.transform.FindChild("Ending10").GetComponent<UITexture>(), fEdFade * 3, new TweenParms().Prop("alpha", 0f));
                    }
                }
                else if (edCount == 10)
                {
                    fSecond = 3f;
                    endingPanel.transform.FindChild("Ending11").gameObject.SetActive(true);
                    edCount++;
                }

                fLastTime = Time.time;
            }

        }

    }


}
