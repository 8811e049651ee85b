// A stand-in for the Unity engine, not the real thing: the components, UI, GUI and scene
// loading that the game's scripts call. It renders nothing and plays no sound.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public Vector2 position => transform.position;

        /// <summary>
        /// Moves the transform at once in this stub, whereas Unity's Rigidbody2D.MovePosition
        /// carries the body there during the next physics update.
        /// </summary>
        public void MovePosition(Vector2 position) => transform.position = new Vector3(position.x, position.y, transform.position.z);
    }

    // A box of size around its object's world position
    public class Collider2D : Component
    {
        public Vector2 size = Vector2.one;

        Rigidbody2D body
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D found)
                        return found;
                return null;
            }
        }

        internal bool Touches(Collider2D other)
        {
            Vector3 d = transform.position - other.transform.position;
            // Ignores the object's scale and rotation here, which Unity applies to a box
            // collider's size.
            return body != other.body && Mathf.Abs(d.x) * 2 < size.x + other.size.x && Mathf.Abs(d.y) * 2 < size.y + other.size.y;
        }
    }

    public class AudioSource : Component
    {
        public float volume = 1, pitch = 1;
        public bool enabled = true, isPlaying;

        public void Play() => isPlaying = true;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        float startSize = 1, startSpeed = 5;

        public MainModule main => new MainModule { system = this };

        public void Play() => isPlaying = true;

        public struct MainModule
        {
            internal ParticleSystem system;

            public float startSize { get => system.startSize; set => system.startSize = value; }
            public float startSpeed { get => system.startSpeed; set => system.startSpeed = value; }
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Material material = new Material();
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class RectTransform : Transform
    {
        public enum Edge
        {
            Left,
            Top
        }

        public Vector2 anchorMin, anchorMax, sizeDelta;

        /// <summary>
        /// This is just the sizeDelta in this stub, whereas in Unity rect also depends on the
        /// anchors and the parent's size.
        /// </summary>
        public Rect rect => new Rect(0, 0, sizeDelta.x, sizeDelta.y);

        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            if (edge == Edge.Left)
            {
                localPosition.x = inset;
                sizeDelta.x = size;
            }
            else
            {
                localPosition.y = -inset;
                sizeDelta.y = size;
            }
        }
    }

    public enum TextAnchor
    {
        MiddleRight
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public static class GUI
    {
        public static Color color = new Color(1, 1, 1);
        public static int depth;

        // What OnGUI drew in the last frame (a texture or a label's text, and its colour), for the host
        public static readonly List<(object drawn, Color color)> drawn = new List<(object, Color)>();

        public static void DrawTexture(Rect position, Texture2D image) => drawn.Add((image, color));
        public static void Label(Rect position, string text, GUIStyle style) => drawn.Add((text, style.normal.textColor));
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        float from = 1, to = 1, start, duration = 1;

        // Where CrossFadeAlpha has brought the graphic's alpha by now
        public float alpha => from + (to - from) * Mathf.Clamp01((Time.time - start) / duration);

        /// <summary>
        /// ignoreTimeScale is ignored in this stub, which always times the fade by Time.time,
        /// whereas Unity uses unscaled time when it is true.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            from = this.alpha;
            to = alpha;
            start = Time.time;
            this.duration = duration;
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The host's builder of each scene, by build index
        public static Action[] builders;

        public static void LoadScene(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex);

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var operation = new AsyncOperation();
            Engine.load = (sceneBuildIndex, operation);
            return operation;
        }
    }
}
