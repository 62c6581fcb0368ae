/*
 * Gives keyboard and gamepad navigation a starting point. Vertical input with nothing selected
 * selects initialElement, and disabling this object clears the selection.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class NavegacaoMenu : MonoBehaviour
{
	public EventSystem sistemaEventos;
	public GameObject initialElement;

	void Update ()
	{
		if ((Input.GetAxisRaw ("Vertical") != 0) && sistemaEventos.currentSelectedGameObject == null)
		{
			sistemaEventos.SetSelectedGameObject (initialElement);
		}
	}
	void OnDisable ()
	{
		sistemaEventos.SetSelectedGameObject (null);
	}
}
