/*
 * Loads the scene named in Constant.CurrentScene asynchronously while draining a fill image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;

public class Loading : MonoBehaviour {


	public Image LoadingFiller;
	public float time=0.2f;

	void Start () {

		// The coroutine runs to its first yield at once, so the load starts before unused assets
		// are unloaded.
		StartCoroutine (LevelCoroutine (Constant.CurrentScene));

		Resources.UnloadUnusedAssets();
	}

	// Update is called once per frame
	void Update () {


	}

	IEnumerator LevelCoroutine(string levelName)
	{
		AsyncOperation async = SceneManager.LoadSceneAsync(levelName);
		async.allowSceneActivation = true;

		while (!async.isDone)
		{
			// With time at 0.2, a full bar drains in five seconds.
			LoadingFiller.fillAmount-= Time.deltaTime*time;
			if(LoadingFiller.fillAmount<0)
			{
				this.gameObject.SetActive(false);
			}
			yield return null;
		}

	}



}
