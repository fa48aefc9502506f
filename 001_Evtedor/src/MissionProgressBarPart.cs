/*
 * A progress stage part that turns on the game objects listed for its state in a serialized layout
 * table.
 */
using System.Collections.Generic;

using UnityEngine;

public class MissionProgressBarPart : MonoBehaviour
{
    public enum ProgressPartState 
    {
        Empty,
        EmptyGreen,
        Full,
        FullFirst,
        FullGreen
    }

    [System.Serializable]
    public class StateLayout
    {
        public ProgressPartState state;
        public List<GameObject> activeGameOjects;
    }

    [SerializeField] private List<StateLayout> _layouts;

    /// <summary>
    /// Uses the first layout whose state matches. With no match, layout is null and the loop
    /// throws. Objects are only switched on, never off.
    /// </summary>
    public void Init(ProgressPartState state)
    {
       var layout =  _layouts.Find(x=>x.state == state);

       foreach( var val in layout.activeGameOjects)
		{
            val.SetActive(true);
		}
	}
}
