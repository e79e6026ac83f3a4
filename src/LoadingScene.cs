/*
 * While enabled, loads the other scene in the background, GamePlay from Menu and Menu from
 * GamePlay, and holds back its activation. Update adds frame time until countTime reaches the 4
 * seconds set in Start, then lets the scene activate and re-allows the back button that OnEnable
 * blocked.
 */
using System;
using UnityEngine;
using System.Collections;

public class LoadingScene : MonoBehaviour
{
	private float time;
	private float countTime;
	AsyncOperation async;

	void OnEnable ()
	{
		StaticLOLDefends.denyBackButton = true;
		countTime = 0;
		StartLoading ();
	}

	// Use this for initialization
	void Start ()
	{
		time = 4;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (countTime < time) {
			countTime += Time.deltaTime;
		} else {
			ActivateScene ();
		}
	}
	
	void StartLoading ()
	{
		StartCoroutine ("load");
	}

	IEnumerator load ()
	{

		if (Application.loadedLevelName.Equals ("Menu")) {		
			async = Application.LoadLevelAsync ("GamePlay");
		} else if (Application.loadedLevelName.Equals ("GamePlay")) {
			async = Application.LoadLevelAsync ("Menu");
		}
		// Without this the new scene would replace the current one as soon as loading finished,
		// skipping the minimum wait.
		async.allowSceneActivation = false;
		yield return async;
	}

	void ActivateScene ()
	{
		async.allowSceneActivation = true;
		StaticLOLDefends.denyBackButton = false;
	}
}
