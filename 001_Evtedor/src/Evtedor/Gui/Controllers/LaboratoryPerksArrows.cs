/*
 * Builds one row of arrows between two levels of the laboratory perk tree. Each AddArrow call
 * instantiates one arrow prefab under this object and sets the layout spacing for that kind, so
 * the last call decides the spacing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class LaboratoryPerksArrows : MonoBehaviour
    {
        public enum ArrowType
        {
            Direct,
            DiagonalUp,
            DiagonalDown,
        }

        [SerializeField]
        private GameObject              _arrowDirectPrefab;

        [SerializeField]
        private GameObject              _arrowDiagonalUp;

        [SerializeField]
        private GameObject              _arrowDiagonalDown;

        [SerializeField]
        private VerticalLayoutGroup     _verticalLayout;

        [SerializeField]
        private float                   _spacingForDirect;

        [SerializeField]
        private float                   _spacingForDiagonal;

        public void AddArrow(ArrowType arrow)
        {
            GameObject prefab = null;

            if (arrow == ArrowType.Direct)
            {
                prefab = _arrowDirectPrefab;
                _verticalLayout.spacing = _spacingForDirect;
            }
            else if (arrow == ArrowType.DiagonalDown)
            {
                prefab = _arrowDiagonalDown;
                _verticalLayout.spacing = _spacingForDiagonal;
            }
            else if (arrow == ArrowType.DiagonalUp)
            {
                prefab = _arrowDiagonalUp;
                _verticalLayout.spacing = _spacingForDiagonal;
            }

            var go = GameObjectExtensions.InstantiateInParent(prefab, gameObject);
            
            // Gives the new instance the prefab's own scale, whatever scale parenting left it
            // with.
            go.transform.localScale = prefab.transform.localScale;
        }
    }
}
