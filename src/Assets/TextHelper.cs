/*
 * Creates UI Text objects under a shared canvas; the left, middle and right helpers pass stored
 * positions to GenerateText.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AssemblyCSharp
{
    public class TextHelper
    {
        /// <summary>
        /// Must be assigned before any GenerateText call, since its transform is read there.
        /// </summary>
        public static GameObject Canvas;
        public static float LeftX, MiddleX, RightX;
        public static float LeftY, MiddleY, RightY;

        public TextHelper()
        {
        }

        public static void GenerateTextLeft(string text)
        {
            GenerateText(text, LeftX, LeftY);
        }

        public static void GenerateTextMiddle(string text)
        {
            GenerateText(text, MiddleX, MiddleY);
        }

        public static void GenerateTextRight(string text)
        {
            GenerateText(text, RightX, RightY);
        }

        public static void GenerateText(string text, float x, float y)
        {
            // Each call adds a new object named textObj, and none are removed here.
            GameObject gameObj = new GameObject("textObj");
            gameObj.transform.SetParent(Canvas.transform);
            Text txt = gameObj.AddComponent<Text>();

            txt.text = text;

        }

    }
}
