/*
 * Starts loading the first game scene and keeps this object alive across the load. After three
 * seconds it sets PlayState to START and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class UiLoading : MonoBehaviour {

	void Start () {
		Application.LoadLevel("Scene_01_TYFQ");
		// Without this, the scene load would destroy the object and the pending coroutine would
		// never set the START state.
		DontDestroyOnLoad(gameObject);
		loading();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// 开始加载游戏
	/// </summary>
	private void loading()
	{
		StartCoroutine(waitFuncLoading(3));
	}
	
	private IEnumerator waitFuncLoading(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		PlayState.setState(PlayState.State.START);
		Destroy(gameObject);
	}
}
