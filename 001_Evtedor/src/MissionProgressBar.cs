/*
 * Builds a row of stage parts from a prefab, each placed in a state that shows progress. Init only
 * appends, so Clear must run first, as MissionElement does before every rebuild.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MissionProgressBar : MonoBehaviour
{
    [SerializeField] private GameObject _stagePrefab;
    [SerializeField] private RectTransform _stagesContainer;

    private List<GameObject> _stages = new List<GameObject>();

    /// <summary>
    /// Stages before current are Full, with the first one FullFirst. The current stage is
    /// EmptyGreen, and later stages are Empty. Example: 4 stages, current 2 gives FullFirst, Full,
    /// EmptyGreen, Empty. A current of -1 leaves all stages Empty.
    /// </summary>
    public void Init(int stagesCount, int currentStage)
    {
        for( int i = 0; i < stagesCount; i++)
        {
            var newPart = _stagePrefab.InstantiateInParent(_stagesContainer, false);
            MissionProgressBarPart.ProgressPartState state = MissionProgressBarPart.ProgressPartState.Empty;

            if( i == currentStage)
            {
                state = MissionProgressBarPart.ProgressPartState.EmptyGreen;
            }
            else if( i< currentStage)
			{
                if( i == 0)
                {
                    state = MissionProgressBarPart.ProgressPartState.FullFirst;
                }
                else
                {
                    state = MissionProgressBarPart.ProgressPartState.Full;
                }
			}
			else
			{
                state = MissionProgressBarPart.ProgressPartState.Empty;
			}

            newPart.GetComponent<MissionProgressBarPart>().Init(state);

            _stages.Add(newPart);
		}
    }

    public void Clear()
	{
        foreach( var val in _stages)
		{
            Destroy(val.gameObject);
		}

        _stages.Clear();
	}
}
