/*
 * Counts frames over one-second windows and writes each count to the attached Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class FpsMeasureComponent : MonoBehaviour
{
	private Text m_text;
	private int m_frameCount;
	private float m_nextTime;

	protected void Start()
	{
		m_text = gameObject.GetComponent<Text>();
		m_nextTime = Time.time + 1.0F;
	}

	protected void Update()
	{
		m_frameCount++;
		if(Time.time >= m_nextTime)
		{
			m_text.text = "FPS: " + m_frameCount;
			m_frameCount = 0;
			// Advancing the deadline by one second, instead of resetting it from Time.time, keeps
			// the windows from drifting.
			m_nextTime += 1.0F;
		}
	}
}
