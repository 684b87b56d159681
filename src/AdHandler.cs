/*
 * Shows a rewarded video ad when one is ready and grants 60 coins through the result callback,
 * only when the player watched it to the end. Skips and failures are only logged.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdHandler : MonoBehaviour
{
    


    public void playAd()
    {
        // If no ad is ready, nothing is shown and no callback runs.
        if (Advertisement.IsReady()){
            var options = new ShowOptions { resultCallback = HandleAdResult};
            Advertisement.Show("rewardedVideo",options);
        }

    }


    void HandleAdResult(ShowResult result)
    {
        switch(result)
        {
            case ShowResult.Failed:
                Debug.Log("Ad failed to play");
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad was skipped");
                break;
            case ShowResult.Finished:
                Debug.Log("Player watched the entire ad");
                GameData.coins += 60;
                break;
        }
    }


    
}
