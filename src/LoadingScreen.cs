/*
 * Drives a loading screen with two modes, loading and downloading. Setting a percent label also
 * switches the mode by enabling only that mode's objects. The bar setters resize a fill sprite
 * inside a reference sprite.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {

	public UILabel Hint;

	public UILabel Percent;
	
	public UISprite LoadingBarBG;

	public UISprite LoadingBar1;
	
	public UISprite LoadingBar2;	


	public UILabel DownloadPercent;
	
	public UISprite DownloadingBarBG;
	
	public UISprite DownloadingBar1;
	
	public UISprite DownloadingBar2;	

	public void SetLoadingHint(string inputStr)
	{
		Hint.text = inputStr;
	}

	/// <summary>
	/// Calling ActiveLoading first means any percent update also hides the download widgets.
	/// </summary>
	public void SetLoadingPercent(string str)
	{
		ActiveLoading();
		Percent.text = str;
	}
	public void SetLoadingBar(float percent)
	{
		LoadingBar2.transform.position = LoadingBar1.transform.position;
		// Pins the fill's x to half of LoadingBar1's width left of LoadingBar1's local x, so width
		// changes grow from that side.
		LoadingBar2.transform.localPosition = new Vector3(LoadingBar1.transform.localPosition.x - LoadingBar1.width/2,LoadingBar1.transform.localPosition.y, LoadingBar1.transform.localPosition.z);
		// For example, a percent of 50 with LoadingBar1 400 wide gives a fill width of 200. The
		// result is truncated to an int.
		LoadingBar2.width = (int)((float)percent/100 * (float)LoadingBar1.width);
	}

	public void SetDownloadingPercent(string str)
	{
		ActiveDownloading();
		DownloadPercent.text = str;
	}
	public void SetDownloadingBar(float percent)
	{
		DownloadingBar2.transform.position = DownloadingBar1.transform.position;
		DownloadingBar2.transform.localPosition = new Vector3(DownloadingBar1.transform.localPosition.x - DownloadingBar1.width/2,DownloadingBar1.transform.localPosition.y,DownloadingBar1.transform.localPosition.z);
		DownloadingBar2.width = (int)((float)percent/100 * (float)DownloadingBar1.width);
	}

	public void ActiveLoading()
	{
		// Only the percent label is shown in loading mode; the loading bar background and fill are
		// hidden too.
		Percent.gameObject.SetActive(true);
		LoadingBarBG.gameObject.SetActive(false);
		LoadingBar2.gameObject.SetActive(false);
		DownloadPercent.gameObject.SetActive(false);
		DownloadingBarBG.gameObject.SetActive(false);
		DownloadingBar2.gameObject.SetActive(false);
	}

	public void ActiveDownloading()
	{
		Percent.gameObject.SetActive(false);
		LoadingBarBG.gameObject.SetActive(false);
		LoadingBar2.gameObject.SetActive(false);
		DownloadPercent.gameObject.SetActive(true);
		DownloadingBarBG.gameObject.SetActive(true);
		DownloadingBar2.gameObject.SetActive(true);
	}
}
