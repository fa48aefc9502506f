/*
 * Declares the ClanTools component type, which defines no fields or methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClanTools : MonoBehaviour {
	

}
