/*
 * Shows one prize as an icon plus a count, choosing the icon source by which choice field is set.
 * Chest and boost icons load asynchronously through the resource storage, and hero parts spawn a
 * HeroPartIcon child in place of the image. Resource prizes take a sprite from the serialized map.
 * Init can run again on the same view: it first removes any earlier hero-part icon and re-enables
 * the image.
 */
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.prizeReward;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
public class VideoOfferReward : MonoBehaviour
{
    [SerializeField]
    private Text _countText;
    [SerializeField]
    private Image _image;
    [SerializeField]
    private SpritesMap _spriteMap;
    [SerializeField]
    private GameObject _heroPartIconPrefab;

    private IResource<Sprite> _resource;
    private HeroPartIcon _heroPartIcon;

    public void Init(PrizeReward prize, ISharedLogic sharedLogic)
    {
        string shopIconPath = null;
        int itemCount = 0;
        _image.enabled = true;

        if (_heroPartIcon != null)
        {
            Destroy(_heroPartIcon.gameObject);
            _heroPartIcon = null;
        }

        // Fields are checked in the order chest, boost, hero parts, resource, and the first one
        // set wins.
        if (prize.choice.chest != null)
        {
            ChestDef def = sharedLogic.Defs.chests[prize.choice.chest.id];
            shopIconPath = def.icon;

            itemCount = prize.choice.chest.count;
        }
        else if (prize.choice.heroBoostConsumable != null)
        {
            HeroBoostConsumableDef def = sharedLogic.Defs.heroBoostConsumables[prize.choice.heroBoostConsumable.id];
            shopIconPath = def.icon;

            itemCount = prize.choice.heroBoostConsumable.count;
        }
        else if (prize.choice.heroParts != null)
        {
            // Hero parts leave itemCount at 0, so the count text is hidden and the part icon shows
            // its own count.
            _image.enabled = false;
            _heroPartIcon = _heroPartIconPrefab.InstantiateInParent<HeroPartIcon>(_image.gameObject.transform);

            var iconPath = sharedLogic.Defs.heroes[prize.choice.heroParts.id].smallIcon;
            _heroPartIcon.SetIcon(iconPath, prize.choice.heroParts.count);
            _heroPartIcon.transform.RectTransform().anchoredPosition = Vector2.zero;
        }
        else if (prize.choice.resource != null)
        {
            _image.sprite = _spriteMap.GetSprite(prize.choice.resource.id);
            itemCount = prize.choice.resource.count;
        }

        if (shopIconPath != null)
        {
            // Each load replaces the stored handle, which OnDestroy disposes.
            _resource = ResourceStorage.Instance.Get<Sprite>(shopIconPath);
            _resource.GetAsset(sprite =>
            {
                _image.sprite = sprite;
            });
        }

        // The count is shown only when it exceeds one, so a single chest shows no number.
        _countText.gameObject.SetActive(itemCount > 1);
        _countText.text = itemCount.ToString();
    }

    private void OnDestroy()
    {
        // Releases the last loaded icon resource; nothing happens if none was loaded.
        _resource?.Dispose();
    }
}
}
