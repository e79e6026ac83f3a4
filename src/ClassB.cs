using UnityEngine;

public class ClassB : MonoBehaviour, ClassA.InterfaceOfA {
	
	public ClassA A;

	void Start () {
		// A must be set in the Inspector, or this registration fails at Start.
		A.AddInterfaceA (this); 
	}
	// Update is called once per frame
	void Update () {
	}
	
	public string printInterface ()
	{
		return "Interface của A thực thi bên B";
	}
}
