/*
 * Shows a points value with a leading plus sign; for example, 5 becomes "+5".
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Fx.ClanChestPoints
{
    public class ClanChestPoints : MonoBehaviour
    {
        [SerializeField]
        Text _points;

        public void Set(int points)
        {
            _points.text = string.Format("+{0}", points);
        }

    }
}
