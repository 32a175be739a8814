/*
 * Base menu pane, shown and hidden through its own GameObject; subclasses may override the virtual
 * members.
 */
using UnityEngine;

public class Pane : MonoBehaviour
{
	public virtual void Toggle(bool enable)
	{
		gameObject.SetActive(enable);
	}
	
	public virtual bool IsActive()
	{
		return gameObject.activeSelf;
	}

	public virtual void CancelButtonAction()
	{
	}
}
