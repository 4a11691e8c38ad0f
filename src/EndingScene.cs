/*
 * Plays the ending as a timed run of panel images counted by the static edCount. The first Update
 * frame turns on the ending UI and starts the clock. The next two frames fade out Ending1 and
 * Ending2 at once. After that, every fSecond seconds the next numbered image is switched on and
 * faded out, until edCount reaches 11.
 */
using UnityEngine;
using Holoville.HOTween;

public class EndingScene : MonoBehaviour {

    public Transform endingPanel;
    private bool endingChk = true;
    private bool ending;
    private float fTime, fLastTime;
    public float fEdFade;
    public float fSecond;

    public static int edCount;

    void Start()
    {
        // edCount is static and keeps its value across scene loads, so it is reset here; otherwise
        // a value from an earlier ending would skip images.
        edCount = 0 ;

        if (Application.loadedLevelName.Equals("scEnding"))
        {
            endingPanel = GameObject.FindGameObjectWithTag("TOUCHCAMERA2").transform.FindChild("AC_Ending").FindChild("EndingPanel");
        }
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

                // At 11 the run stops, since Ending11 was the last image handled.
                if (edCount >= 11)
                {
                    ending = false;
                }
                else 
                {
                    edCount++;
                    HOTween.To(endingPanel.transform.FindChild("Ending" + edCount).GetComponent<UITexture>(), fEdFade, new TweenParms().Prop("alpha", 0f));
                    Debug.Log(edCount + "자동 후");
                    endingPanel.transform.FindChild("Ending" + edCount).gameObject.SetActive(true);
                }
                fLastTime = Time.time;
            }

            if (edCount == 0)
            {
                HOTween.To(endingPanel.transform.FindChild("Ending1").GetComponent<UITexture>(), fEdFade, new TweenParms().Prop("alpha", 0f));
                edCount++;
                fLastTime = Time.time;
            }


            else if (edCount == 1)
            {
                HOTween.To(endingPanel.transform.FindChild("Ending2").GetComponent<UITexture>(), fEdFade, new TweenParms().Prop("alpha", 0f));
                edCount++;
                fLastTime = Time.time;
            }


        }

    }



}
