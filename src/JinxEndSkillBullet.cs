/*
 * Holds the damage and crit flag copied onto the end effect when a JinxSkill shot arrives.
 */
using UnityEngine;

public class JinxEndSkillBullet : MonoBehaviour {
    public int dame;
    public bool isCrit;
}
