/*
 * When destroyed, clears GuidePrompt's panel reference and removes all prompts.
 */
using UnityEngine;

public class PromptList : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
	}
	
	void OnDestroy() {
		GuidePrompt.PromptPanel = null;
		GuidePrompt.RemoveAll();
	}
}
