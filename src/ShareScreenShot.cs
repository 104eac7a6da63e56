/*
 * Captures the current screen to a PNG in the temporary cache folder after playing a camera sound,
 * first copying the best score, best distance and coin count into strings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class ShareScreenShot : MonoBehaviour {
    public string subject = "Stickman Shooter -Zombie Game";
	public string URLShare = string.Empty;

	private string shareScore;
	private string shareDistance;
	private string shareTotalScores;

	public void ButtonShare(){
        SoundController.Sound.CameraSound();
		shareScore = string.Empty + DataManager.Instance.BestScore;
		shareDistance = string.Empty + DataManager.Instance.BestDistance;
		shareTotalScores = string.Empty + DataManager.Instance.Coins;
		StartCoroutine (TakeSSAndShare ());
	}

	private IEnumerator TakeSSAndShare()
	{
		// Reading pixels is only valid once the frame has finished rendering, so the coroutine
		// waits for the end of the frame.
		yield return new WaitForEndOfFrame ();

		Texture2D ss = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, false);
		ss.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
		ss.Apply ();

		// The fixed file name means each share overwrites the previous image.
		string filePath = Path.Combine (Application.temporaryCachePath, "shared img.png");
		File.WriteAllBytes (filePath, ss.EncodeToPNG ());

		// To avoid memory leaks
		Destroy (ss);
	}
}
