/*
 * Plays a rewarded video ad. When the user earns the reward, it asks the object tagged
 * UIController to show the hint board or the answer board; if the ad fails to load, it asks for
 * the error board.
 */
using UnityEngine;
using GoogleMobileAds.Api;

//=====================================================================
//
// 広告コントローラ
//
//=====================================================================
public class AdController : MonoBehaviour
{
	////////////////////////////////////////////////////////////////////
	// 動画広告(ヒント・答え)
	////////////////////////////////////////////////////////////////////
	public void ShowMovieAds()
	{
		ShowRewardedAd("DispHintBoard");
	}
	public void ShowMovieAdsForAnswer()
	{
		ShowRewardedAd("DispAnswerBoard");
	}

	// 読み込めたら再生し、報酬でボードを表示、読み込めなければエラーボード
	private void ShowRewardedAd(string _rewardMessage)
	{
		RewardedAd	rewardedAd = new RewardedAd();
		rewardedAd.OnAdLoaded += (sender, args) => rewardedAd.Show();
		rewardedAd.OnAdFailedToLoad += (sender, args) => GameObject.FindWithTag("UIController").SendMessage("DispErrorAdsBoard");
		rewardedAd.OnUserEarnedReward += (sender, args) => GameObject.FindWithTag("UIController").SendMessage(_rewardMessage);
		// The handlers are attached before loading because the load may report success or failure
		// at once; handlers attached later would miss it.
		rewardedAd.LoadAd(new AdRequest());
	}
}
