// Stand-in for Unity's UI (UnityEngine.UI) and event system (UnityEngine.EventSystems): the
// graphics, Slider (value held between minValue and maxValue), InputField and pointer events.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public bool preserveAspect;
	}

	public class RawImage : Graphic
	{
	}

	public class Slider : Behaviour
	{
		private float m_MinValue;
		private float m_MaxValue = 1f;
		private float m_Value;

		public float minValue
		{
			get { return m_MinValue; }
			set { m_MinValue = value; this.value = m_Value; }
		}

		public float maxValue
		{
			get { return m_MaxValue; }
			set { m_MaxValue = value; this.value = m_Value; }
		}

		public float value
		{
			get { return m_Value; }
			// Setting the value fires no onValueChanged here, unlike Unity's Slider, which invokes
			// it when the value changes.
			set { m_Value = Mathf.Clamp(value, m_MinValue, m_MaxValue); }
		}
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public interface IDragHandler
	{
		void OnDrag(PointerEventData eventData);
	}
}
