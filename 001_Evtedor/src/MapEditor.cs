/*
 * Empty MonoBehaviour with no fields or methods of its own.
 */
using evtedor.client;
using Evtedor.SharedLogic;
using UnityEngine;

	public class MapEditor : MonoBehaviour
	{
	}
