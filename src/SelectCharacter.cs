/*
 * Records other CharacterControllers that enter this object's 2D trigger in the parent's
 * listSolukaOfMe. Only colliders named "Suolaka" count, and the parent itself is excluded. Nothing
 * is recorded while the parent is tagged "Tower", and a controller already in the list is not
 * added again.
 */
using UnityEngine;
using System;

public class SelectCharacter : MonoBehaviour
{
    private CharacterController characterController;

    // Use this for initialization
    void Start()
    {
        // The parent must carry a CharacterController, or the trigger handler fails when it tries
        // to add to the list.
        characterController = transform.parent.GetComponent<CharacterController>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name.Equals("Suolaka") && !other.transform.Equals(transform.parent) && !transform.parent.tag.Equals("Tower"))
        {
            CharacterController soluka = other.GetComponent<CharacterController>();
            if (!characterController.listSolukaOfMe.Contains(soluka))
            {
                characterController.listSolukaOfMe.Add(soluka);
            }            
        }
    }
}
