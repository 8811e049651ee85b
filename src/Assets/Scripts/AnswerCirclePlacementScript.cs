/*
 * Builds a 2×10 grid of answer circles under this object when it wakes. Each circle is a copy of
 * answerCirclePrefab, placed by normalized anchors. Each row starts at x = 0.06 and steps right by
 * width plus gap (0.09). The rows span y 0.55–0.90 and 0.10–0.45. The copies are named
 * AnswerCircle1 to AnswerCircle20.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnswerCirclePlacementScript : MonoBehaviour {
	public GameObject answerCirclePrefab;

	void Awake () {
		float firstPosOfX = 0.06f;
		float firstPosOfY = 0.55f;
		float height = 0.35f;
		float circleWidth = 0.07f;
		float gap = 0.02f;
		
		for (int i = 0; i < 10; i++)
		{
      GameObject go = Instantiate(answerCirclePrefab);
			go.transform.parent = gameObject.transform;

			RectTransform goRect = go.GetComponent<RectTransform>();
			// Zero inset and zero size leave the offsets at zero, so once the anchors are set the
			// circle fills exactly its anchor box.
			goRect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, 0);
			goRect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, 0);
			
			goRect.anchorMin = new Vector2(firstPosOfX, firstPosOfY);
			goRect.anchorMax = new Vector2(firstPosOfX + circleWidth, firstPosOfY + height);

		  go.name = string.Format("AnswerCircle{0}", i + 1);
			// The tenth circle in a row starts at 0.06 + 9 × 0.09 = 0.87 and ends at 0.94.
			firstPosOfX = firstPosOfX + circleWidth + gap;
		}

		firstPosOfX = 0.06f;
		firstPosOfY = 0.10f;

		for (int i = 10; i < 20; i++)
		{
      GameObject go = Instantiate(answerCirclePrefab);
			go.transform.parent = gameObject.transform;

			RectTransform goRect = go.GetComponent<RectTransform>();
			goRect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, 0);
			goRect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, 0);
			
			goRect.anchorMin = new Vector2(firstPosOfX, firstPosOfY);
			goRect.anchorMax = new Vector2(firstPosOfX + circleWidth, firstPosOfY + height);

		  go.name = string.Format("AnswerCircle{0}", i + 1);
			firstPosOfX = firstPosOfX + circleWidth + gap;
		}
	}
}
