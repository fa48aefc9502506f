/*
 * Converts between world positions, raw grid indices and centred grid coordinates on a global map,
 * and shows price labels and popups on individual cells. The cell transforms live in a serialized
 * flat matrix. GetCoords, InBounds and the private GetCell(int, int) add half of _width and
 * _height to the coordinates they receive, so (0, 0) addresses the middle cell. ActivateCells
 * swaps every stored placeholder for an instance of _cellViewPrefab, and the price and popup
 * methods then read a CellView component from whatever transform is stored at that cell. Only the
 * most recently opened popup is tracked, and Update raises Click on left mouse release while
 * interactable.
 */
using Evtedor.GlobalMap;
using Evtedor.Models;
using System;
using UnityEngine;

namespace Evtedor.Views.Behaviours
{
    [ExecuteInEditMode]
    public class GlobalMapItemPlacement : MonoBehaviour
    {
        /// <summary>
        /// Keeps a two-dimensional grid in a one-dimensional array, because Unity cannot serialize
        /// multidimensional arrays. Element (x, y) is stored at x + y * width, so with width 4 the
        /// cell (1, 2) sits at index 9.
        /// </summary>
        [Serializable]
        private class Matrix
        {
            [SerializeField] private int _width;
            [SerializeField] private int _height;
            [SerializeField] private Transform[] _matrix;

            public Matrix(Transform[,] matrix)
            {
                _width = matrix.GetLength(0);
                _height = matrix.GetLength(1);
                _matrix = new Transform[_width * _height];
                for (var i = 0; i < _width; i++)
                {
                    for (var j = 0; j < _height; j++)
                    {
                        _matrix[i + j * _width] = matrix[i, j];
                    }
                }
            }

            public Transform this[int x, int y]
            {
                get
                {
                    return _matrix[x + y * _width];
                }
                set
                {
                    _matrix[x + y * _width] = value;
                }
            }

            /// <summary>
            /// Total number of stored cells, not the array length of either dimension.
            /// </summary>
            public int Length
            {
                get
                {
                    return _width * _height;
                }
            }

            public int Width
            {
                get
                {
                    return _width;
                }
            }

            public int Height
            {
                get
                {
                    return _height;
                }
            }
        }

        /// <summary>
        /// Only GetCell(Vector2) uses this, to turn world distances into cell indices.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        private float _cellSize;

        /// <summary>
        /// The configured size. It sets the centring offset and the ActivateCells loop bounds,
        /// while the bounds checks use the matrix's own dimensions.
        /// </summary>
        [SerializeField]
        private int _width;

        [SerializeField]
        private int _height;

        [SerializeField]
        protected Transform _container;

        [SerializeField]
        private GameObject _cellViewPrefab;

        [SerializeField]
        private GameObject _cloudPrefab;

        /// <summary>
        /// Hidden from the inspector but serialized, so the cell transforms survive scene saves and
        /// reloads.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        private Matrix _cellPositions;

        [SerializeField]
        public float MinPriceDistance;

        [SerializeField]
        public float MaxPriceDistance;

        /// <summary>
        /// The cell whose popup was shown last, so opening another popup can close it first.
        /// </summary>
        private CellView _cellPopup;
        private bool _isIteractable;

        public event Action Click;

        public int Width
        {
            get
            {
                return _cellPositions.Width;
            }
        }

        public int Height
        {
            get
            {
                return _cellPositions.Height;
            }
        }

        /// <summary>
        /// Returns raw, uncentred indices measured from the container origin, using the world z
        /// axis as the grid's y. With container x 10, cell size 2 and coords.x 15, x = floor(2.5) =
        /// 2.
        /// </summary>
        public Vector2 GetCell(Vector2 coords)
        {
            var x = Mathf.FloorToInt((coords.x - _container.position.x) / _cellSize);
            var y = Mathf.FloorToInt((coords.y - _container.position.z) / _cellSize);
            return new Vector2(x, y);
        }

        /// <summary>
        /// Coordinates are centred: with _width 5, x = -2 maps to column 0 and x = 2 to column 4.
        /// The exception message reports the shifted indices.
        /// </summary>
        public Vector3 GetCoords(int x, int y)
        {
            var i = x + _width / 2;
            var j = y + _height / 2;
            if (i >= _cellPositions.Width || j >= _cellPositions.Height)
                throw new Exception("x = " + i + ", y = " + j + " arguments is out of bounds: " + _width + ", " + _height);

            return _cellPositions[i, j].position;
        }

        /// <summary>
        /// For each cell, this copies the placeholder's position, rotation, parent and name onto a
        /// new prefab instance and calls Init on its CellMenuManager. The matrix entry is repointed
        /// before the placeholder is destroyed, so it never refers to a destroyed object.
        /// DestroyImmediate is used because deferred Destroy does not run in edit mode.
        /// </summary>
        public void ActivateCells()
        {
            for (int i = 0; i < _width; i++)
            {
                for (int j = 0; j < _height; j++)
                {
                    var cellPart = _cellPositions[i, j];

                    var cell = Instantiate(_cellViewPrefab);
                    cell.GetComponent<CellMenuManager>().Init();
                    cell.transform.position = cellPart.position;
                    cell.transform.rotation = cellPart.rotation;
                    cell.transform.parent = cellPart.parent;
                    cell.name = cellPart.name;

                    _cellPositions[i, j] = cell.transform;
                    DestroyImmediate(cellPart.gameObject);
                }
            }
        }

        /// <summary>
        /// Uses the same centring as GetCoords and checks both lower and upper bounds.
        /// </summary>
        public bool InBounds(int x, int y)
        {
            var i = x + _width / 2;
            var j = y + _height / 2;
            return i >= 0 && i < _cellPositions.Width && j >= 0 && j < _cellPositions.Height;
        }

        public void ShowCellPrice(int x, int y, PlayerResources price, bool isEnough)
        {
            var cell = GetCell(x, y);
            cell.ShowPrice(price, isEnough);
        }

        public void FadeCellPrice(int x, int y, float opacity)
        {
            var cell = GetCell(x, y);
            cell.FadePrice(opacity);
        }

        public void HideCellPrice(int x, int y)
        {
            var cell = GetCell(x, y);
            cell.HidePrice();
        }

        /// <summary>
        /// Closes any open popup first. The wrapped callback hides this popup before running the
        /// caller's callback, which may be null.
        /// </summary>
        public void ShowCellPopup(int x, int y, PlayerResources price, Action callback)
        {
            if (_cellPopup != null)
                _cellPopup.HidePopup();

            _cellPopup = GetCell(x, y);
            _cellPopup.ShowPopup(CellMenuManager.PopupType.CommonPopup).Init(price, () =>
            {
                HideCellPopup();
                if (callback != null)
                    callback();
            });
        }

        public void ShowHeroCellPopup(SharedLogic.ISharedLogic logic, HeroCellPopup.HeroCellRewardType rewardType, string restrictionMessage, int x, int y, System.Collections.Generic.List<GlobalMap.HeroPartsCell.HeroPartsCellAvailableRewardData> available, System.Collections.Generic.KeyValuePair<string, int>? main, PlayerResources price, System.Action callback)
        {
            if (_cellPopup != null)
                _cellPopup.HidePopup();

            _cellPopup = GetCell(x, y);
            // The as cast gives null if ShowPopup returns something other than a HeroCellPopup.
            HeroCellPopup popup = _cellPopup.ShowPopup(CellMenuManager.PopupType.HeroCellPopup) as HeroCellPopup;

            // The popup is always opened as Locked, with null passed for the two optional
            // arguments around it.
            popup.Init(logic, rewardType, available, main, price, () =>
            {
                HideCellPopup();
                if (callback != null)
                    callback();
            },
            null,
            HeroCellPopup.HeroCellPopUpType.Locked,
            null,
            restrictionMessage);
        }

        /// <summary>
        /// Leaves _cellPopup set, so later calls hide the same cell again.
        /// </summary>
        public void HideCellPopup()
        {
            if (_cellPopup != null)
                _cellPopup.HidePopup();
        }

        CellView GetCell(int x, int y)
        {
            var i = x + _width / 2;
            var j = y + _height / 2;
            if (i >= 0 && i < _cellPositions.Width && j >= 0 && j < _cellPositions.Height)
            {
                return _cellPositions[i, j].GetComponent<CellView>();
            }
            throw new Exception("x = " + i + ", y = " + j + " arguments is out of bounds: " + _width + ", " + _height);
        }

        public void SetInteractable(bool value)
        {
            _isIteractable = value;
        }

        /// <summary>
        /// Fires on any left-button release while interactable, whatever is under the pointer.
        /// </summary>
        void Update()
        {
            if (UnityEngine.Input.GetMouseButtonUp(0) && Click != null && _isIteractable)
                Click();
        }
    }
}
