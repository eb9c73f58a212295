// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.EventSystems): texts,
// images and the pointer handlers, written from how the game's scripts call them. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class CanvasRenderer
	{
		internal float alpha = 1;
		public float GetAlpha() { return alpha; }
	}

	// CrossFadeAlpha fades the canvas renderer's alpha, not color.
	public class RawImage : MonoBehaviour
	{
		public Color color = Color.white;
		public readonly CanvasRenderer canvasRenderer = new CanvasRenderer();
		float from, to, duration, elapsed;
		bool ignoreTimeScale;

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			from = canvasRenderer.alpha;
			to = alpha;
			this.duration = duration;
			this.ignoreTimeScale = ignoreTimeScale;
			elapsed = 0;
		}

		void Update()
		{
			if (elapsed >= duration)
				return;
			elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
			canvasRenderer.alpha = from + (to - from) * Mathf.Clamp(elapsed / duration, 0, 1);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}
