/*
 * Stores the InterfaceOfA implementer passed to AddInterfaceA, replacing any earlier one.
 */
using UnityEngine;

public class ClassA : MonoBehaviour {
	
	private InterfaceOfA B;

	public void AddInterfaceA (InterfaceOfA B) {
		this.B = B;
	}

	void Start ()
	{
	}
	
	public interface InterfaceOfA
	{
		string printInterface ();
	}
	 
}
