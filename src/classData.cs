/*
 * Maps keypad 1, 2 and 3 to temp.buy, temp.redo and temp.undo.
 */
using UnityEngine;

public class classData : MonoBehaviour
{
	public delegate void Method();

	private Method m_Method;

	private void Start()
	{
		m_Method = temp.t.Buy;
		m_Method = (Method)System.Delegate.Combine(m_Method, new Method(temp.t.Undo));
		m_Method = (Method)System.Delegate.Combine(m_Method, new Method(temp.t.Redo));
	}

	private void OnGUI()
	{
		// OnGUI runs for every GUI event, so filtering to Repaint checks the keys once per frame.
		if (Event.current.type != EventType.Repaint)
		{
			return;
		}
		if (Input.GetKeyDown(KeyCode.Keypad1))
		{
			temp.buy();
		}
		if (Input.GetKeyDown(KeyCode.Keypad2))
		{
			temp.redo();
		}
		if (Input.GetKeyDown(KeyCode.Keypad3))
		{
			temp.undo();
		}
	}
}
