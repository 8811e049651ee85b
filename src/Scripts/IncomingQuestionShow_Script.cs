/*
 * When an AnswerList object enters this trigger, copies the shared question into the panel's
 * QuestionText child and slides the panel right by its own width.
 */
using UnityEngine;
using UnityEngine.UI;

public class IncomingQuestionShow_Script : MonoBehaviour {
	public GameObject QuestionPanel;
	private Text questionPanelQuestionText;
	private RectTransform questionRectTransform;

	void Start () {
		questionPanelQuestionText = QuestionPanel.transform.Find("QuestionText").GetComponent<Text>();
		questionRectTransform = QuestionPanel.GetComponent<RectTransform>();
	}

	void OnTriggerEnter2D (Collider2D collider) {

		if(collider.gameObject.tag == "AnswerList"){

			questionPanelQuestionText.text = SharedValues_Script.Question;

			// MoveBy is relative, so each entry shifts the panel one more width to the right.
			iTween.MoveBy(QuestionPanel, iTween.Hash("x", questionRectTransform.rect.width, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.1));
		}
	}
}
