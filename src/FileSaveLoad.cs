/*
 * Keeps progress in PlayerPrefs. One key holds the highest stage reached and another holds the
 * current stage. Item counts are stored per stage, keyed by the GameMgr.stage entry at the current
 * index. The item methods read whatever index NowSaveStage last wrote.
 */
using UnityEngine;

public class FileSaveLoad : MonoBehaviour 
{
	//-----------------------------------------------------StageSave&Load------------------------
	public static void SaveStage(int stage)
	{
        // An unset key reads as 0, so only a higher stage replaces the record. For example, with 5
        // stored, SaveStage(3) changes nothing.
        if (PlayerPrefs.GetInt("STAGE") < stage)
        {
			PlayerPrefs.SetInt("STAGE", stage);
		}
	}
	
	public static int LoadStage()
	{
		return PlayerPrefs.GetInt("STAGE");
	}

    //------------------------------------------------------ItemSaveabd&Load-----------------------------
    public static void SaveItem(int item)
    {
        // Like the stage record, this only ever raises the stored item count for the current
        // stage's key.
        if (PlayerPrefs.GetInt(GameMgr.stage[NowLoadStage()]) < item)
        {
            PlayerPrefs.SetInt(GameMgr.stage[NowLoadStage()], item);
        }
    }

    public static int LoadItem()
    {
        return PlayerPrefs.GetInt(GameMgr.stage[NowLoadStage()]);
    }

    //--------------------------------------------------------NowSaveAndLoad-------------
    public static void NowSaveStage(int stage)
    {
        PlayerPrefs.SetInt("NOW", stage);
    }

    public static int NowLoadStage()
    {
        return PlayerPrefs.GetInt("NOW");
    }



}
