/*
 * Holds three TextMesh references; its constructor, Update and Main have empty bodies.
 */
using UnityEngine;

public class menu_item_extended : MonoBehaviour
{
	public TextMesh text_object_01;
	public TextMesh text_object_02;
	public TextMesh text_object_03;

	public menu_item_extended ()
	{
	}

	public virtual void Update ()
	{
	}

	public virtual void Main ()
	{
	}

}
