/*
 * Shows a popup attached to one ContractItem. Show records the owner and activates the popup. It
 * shows the replace layout when the contract is Ready and the ticking layout otherwise, then
 * places the popup just below the owner. While the popup is active, FixedUpdate rewrites the
 * remaining-time text, but only while the owner's contract is Empty. OnReplaceClicked forwards to
 * the owner and then switches off the owner's Toggle.
 */
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ContractItemTooltip : MonoBehaviour
{
    [SerializeField]
    private GameObject TickingLayout;

    [SerializeField]
    private GameObject ReplaceLayout;

    [SerializeField]
    private Text _timeLeftText;

    public ContractItem Owner { get; private set; }

    public void Show(ContractItem elem)
    {
        Owner = elem;
        gameObject.SetActive(true);
        ReplaceLayout.SetActive(elem.Contract.State == Evtedor.Models.ContractStateId.Ready);
        TickingLayout.SetActive(elem.Contract.State != Evtedor.Models.ContractStateId.Ready);
        UpdatePosition();
    }

    public void UpdatePosition()
    {
        if (Owner != null)
        {
            // The offset is in the owner's local space, so it follows the owner's scale and
            // rotation.
            transform.position = Owner.transform.TransformPoint(new Vector3(0f, -15f));
        }
    }

    public void OnReplaceClicked()
    {
        Owner.OnReplaceClicked();
        Owner.GetComponent<Toggle>().isOn = false;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void UpdateTime()
    {
        if (Owner.Contract.State == Evtedor.Models.ContractStateId.Empty)
        {
            _timeLeftText.text =
                Converter.MsToFormatedString(Owner.Contract.RemaningTime, false, false, false);
        }
    }

    private void FixedUpdate()
    {
        UpdateTime();
    }
}
