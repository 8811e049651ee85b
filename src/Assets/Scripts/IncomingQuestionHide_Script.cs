using UnityEngine;
using UnityEngine.UI;

public class IncomingQuestionHide_Script : MonoBehaviour {
	public GameObject QuestionPanel;
	private RectTransform questionRectTransform;

	void Start () {
		questionRectTransform = QuestionPanel.GetComponent<RectTransform>();
	}

	void OnTriggerEnter2D (Collider2D collider) {

    GameObject gameObject = collider.gameObject;
		if(gameObject.tag == "AnswerList"){
			iTween.MoveBy(QuestionPanel.gameObject, iTween.Hash("x", questionRectTransform.rect.width * -1.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.1));
		}
	}
}
