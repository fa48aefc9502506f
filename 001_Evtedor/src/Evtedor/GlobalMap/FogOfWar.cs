/*
 * Keeps a per-cell fog texture whose pixel colours encode each map cell's state, and binds it to
 * the fog material under the _FogOfWar property. Init creates the texture filled with the locked
 * colour. SetCellState records the state and queues a colour change for that cell's pixel. Apply
 * then either fades all queued pixels over time in a coroutine or writes their target colours at
 * once. Both paths share the queue, and a fade removes only the entries it started with, so
 * changes queued mid-fade stay pending for the next Apply.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.GlobalMap
{
    public class FogOfWar : MonoBehaviour
    {
        [SerializeField]
        private Texture2D _fogTexture = null;

        [SerializeField]
        private MeshRenderer _fogRenderer;

        private bool _initialized = false;
        private bool _isChanged = false;

        private GlobalMapModel _mapModel;
        private IEnumerator _translateColorsCoroutine;

        /// <summary>
        /// Pixel colour for each state in the fog texture. Every CellState passed in must have an
        /// entry, because the indexer throws on a missing key.
        /// </summary>
        private readonly Dictionary<CellState, Color32> _fogColors = new Dictionary<CellState, Color32>() 
        {
            { CellState.Unavailable, Color.green },
            { CellState.Locked, Color.black },
            { CellState.Open, Color.red },
            { CellState.Selected, Color.cyan }
        };


        /// <summary>
        /// Length of a full fade in seconds. The coroutine advances by the update period each step,
        /// so values of 1 and 0.05 give about twenty texture updates.
        /// </summary>
        [SerializeField]
        private float _colorTranslationTime = 1f;

        [SerializeField]
        private float _colorTranslationUpdatePeriod = .05f;

        private Dictionary<string, CellState> _cellStates = new Dictionary<string, CellState>();
        private List<CellColorData> _cellColorDatas = new List<CellColorData>();
   

        //-----------------------------------------------------------------------------------------
        public void InitializeFog()
        {
            // Because this is the shared material, every renderer using it sees the new texture.
            if (_fogTexture != null)
            {
                _fogRenderer.sharedMaterial.SetTexture("_FogOfWar", _fogTexture);
            }
        }

        private void Start()
        {
            InitializeFog();
        }


        //-----------------------------------------------------------------------------------------
        public void Init(GlobalMapModel mapModel, int width, int height)
        {
            _mapModel = mapModel;
            // Bilinear filtering blends neighbouring cell colours, and Clamp keeps edge pixels
            // from wrapping around.
            _fogTexture = new Texture2D(width, height, TextureFormat.ARGB32, false);
            _fogTexture.filterMode = FilterMode.Bilinear;
            _fogTexture.wrapMode = TextureWrapMode.Clamp;
            var fogColorArray = new Color32[width * height];
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    // Every pixel starts locked. All pixels get the same colour, so the index
                    // order does not matter.
                    fogColorArray[i * height + j] = _fogColors[CellState.Locked];
                }
            }
            _fogTexture.SetPixels32(fogColorArray);
            _fogTexture.Apply();
            _initialized = true;
        }

        //-----------------------------------------------------------------------------------------
        public void SetCellState(int x, int y, string cellId, CellState state)
        {
            if (_initialized && _fogTexture != null)
            {
                // Cell coordinates are centred on the texture. With a 64-wide texture, cell x = -3
                // maps to pixel 29 and x = 0 maps to pixel 32.
                int texturePosX = x + (_fogTexture.width / 2);
                int texturePosY = y + (_fogTexture.height / 2);
                var cellFogColor = _fogTexture.GetPixel(texturePosX, texturePosY);
                Color color = _fogColors[state];
                _cellStates[cellId] = state;
                // The state is still recorded when the pixel already has the target colour, but no
                // change is queued.
                if (cellFogColor == color) return; //same color
                _cellColorDatas.Add(new CellColorData()
                {
                    x = texturePosX,
                    y = texturePosY,
                    fromColor = cellFogColor,
                    toColor = color,
                    percent = 0
                });
                _isChanged = true;
            }
        }
        public CellState GetCellState(int x, int y)
        {
            if (_initialized && _fogTexture != null)
            {
                // An unknown id and an uninitialized fog both report Unavailable.
                var id = _mapModel.GetCellId(x, y);
                if (_cellStates.ContainsKey(id)) return _cellStates[id];
            }
            return CellState.Unavailable;
        }

        public void Apply(bool instantly = false)
        {
            if (_fogTexture != null && _isChanged)
            {
                // Coroutines cannot run on an inactive object, so hidden fog is updated at once.
                if (!instantly && gameObject.activeInHierarchy)
                {
                    StartTranslateColors();
                }
                else
                {
                    ApplyInstantly();
                }
            }
        }

        private void StartTranslateColors()
        {
            // A running fade is stopped first. Its entries stay queued with their progress and are
            // picked up again by the new run.
            StopTranslateColors();
            _translateColorsCoroutine = TranslateColorsCoroutine();
            StartCoroutine(_translateColorsCoroutine);
        }
        private void StopTranslateColors()
        {
            if (_translateColorsCoroutine != null)
            {
                StopCoroutine(_translateColorsCoroutine);
                _translateColorsCoroutine = null;
            }
        }

        private IEnumerator TranslateColorsCoroutine()
        {
            // Snapshot of the queue. Cells queued during the fade are not animated by this run.
            List<CellColorData> cellColorDatas = new List<CellColorData>(_cellColorDatas);
            float timePass = 0;
            float percent = 0;
            // Runs until percent passes 1. Color.Lerp clamps its factor, so the last step lands on
            // the target colour.
            while (percent <= 1f)
            {
                percent = timePass / _colorTranslationTime;
                for (int i = 0; i < cellColorDatas.Count; i++)
                {
                    float curPercent = percent;
                    var cell = cellColorDatas[i];
                    // A cell carried over from a stopped fade keeps its progress. With 0.4 saved
                    // and a global percent of 0.05, it is drawn at 0.45, capped at 1.
                    if (cell.percent > curPercent)
                    {
                        curPercent += cell.percent;
                        curPercent = Mathf.Min(curPercent, 1f);
                    }
                    Color color = Color.Lerp(cell.fromColor, cell.toColor, curPercent);
                    _fogTexture.SetPixel(cell.x, cell.y, color);
                    cellColorDatas[i].percent = curPercent;
                }
                _fogTexture.Apply();
                InitializeFog();
                yield return new WaitForSeconds(_colorTranslationUpdatePeriod);
                timePass += _colorTranslationUpdatePeriod;
            }
            // Removes only the snapshot entries, so changes added mid-fade stay flagged for the
            // next Apply.
            for (int i = 0; i < cellColorDatas.Count; i++) _cellColorDatas.Remove(cellColorDatas[i]);
            _isChanged = _cellColorDatas.Count > 0;
            _translateColorsCoroutine = null;
        }

        private void ApplyInstantly()
        {
            for (int i = 0; i < _cellColorDatas.Count; i++)
            {
                var cell = _cellColorDatas[i];
                // Jumps straight to the target colours, discarding any partial fade progress.
                _fogTexture.SetPixel(cell.x, cell.y, cell.toColor);
            }
            _fogTexture.Apply();
            InitializeFog();
            _isChanged = false;
            _cellColorDatas.Clear();
        }

        private int GetNearestPOT(int value)
        {
            int ret = 1;
            while (ret < value)
            {
                ret *= 2;
            }
            return ret;
        }

        //-----------------------------------------------------------------------------------------
        private class CellColorData
        {
            public int x;
            public int y;
            public Color fromColor, toColor;
            public float percent;
        }
    }
}
