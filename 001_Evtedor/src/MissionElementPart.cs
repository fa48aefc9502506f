/*
 * A mission part with a background, icon and progress text. It can be tinted, made to glow with a
 * material, and faded in or out by coroutine. Completion of a fade is reported through
 * FadeFinished.
 */
using System;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

public class MissionElementPart : MonoBehaviour 
{
    [SerializeField] private Text _progressText;
	[SerializeField] private Image _background;
	[SerializeField] private Image _icon;
	[SerializeField] private Material _newQuestMaterial;
    [SerializeField] private float _newQuestMaterialTime;

    public Action FadeFinished;

    /// <summary>
    /// Background and icon take the whole color. The text keeps its own RGB and takes only the
    /// alpha. An empty text argument keeps the current text.
    /// </summary>
    public void Init(Color initColor, string text = "")
    {
        _background.color = initColor;
        _icon.color = initColor;
        _progressText.color = new Color(_progressText.color.r, _progressText.color.g, _progressText.color.b, initColor.a);

        if (!string.IsNullOrEmpty(text))
        {
            _progressText.text = text;
        }

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Swaps in the glow material and loops forever. Only stopping the coroutine ends it, and the
    /// material is not restored.
    /// </summary>
    public System.Collections.IEnumerator GlowUnseen()
	{
        _background.material = _newQuestMaterial;
        _icon.material = _newQuestMaterial;

        while (true)
		{
			yield return new WaitForSeconds(_newQuestMaterialTime);
		}
	}

    /// <summary>
    /// Waits aTime minus one second, then fades over about one second from the opposite end. An
    /// aValue of 0 goes from 1 to 0, and any other value goes from 0 to aValue. Example: aTime 3
    /// means a 2 second wait, then the fade.
    /// </summary>
    public System.Collections.IEnumerator FadeTo(float aValue, float aTime)
    {
        yield return new WaitForSeconds(aTime - 1f);

        float alpha = aValue == 0 ? 1 : 0;
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / 1f)
        {
            _background.color = new Color(_background.color.r, _background.color.g, _background.color.b, Mathf.Lerp(alpha, aValue, t));
            _icon.color = new Color(_icon.color.r, _icon.color.g, _icon.color.b, Mathf.Lerp(alpha, aValue, t));
            _progressText.color = new Color(_progressText.color.r, _progressText.color.g, _progressText.color.b, Mathf.Lerp(alpha, aValue, t));  

            yield return null;
        }

        if (FadeFinished != null)
        {
            FadeFinished();
        }
    }
}
