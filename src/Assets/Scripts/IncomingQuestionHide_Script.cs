/*
 * When a collider tagged AnswerList enters this trigger, iTween slides QuestionPanel left by its
 * own rect width after 0.1 s, with easeInOutExpo easing.
 */
using UnityEngine;
using UnityEngine.UI;

public class IncomingQuestionHide_Script : MonoBehaviour {
	public GameObject QuestionPanel;
	private RectTransform questionRectTransform;

	void Start () {
		questionRectTransform = QuestionPanel.GetComponent<RectTransform>();
	}

	void OnTriggerEnter2D (Collider2D collider) {

		if(collider.gameObject.tag == "AnswerList"){
			iTween.MoveBy(QuestionPanel, iTween.Hash("x", questionRectTransform.rect.width * -1.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.1));
		}
	}
}
