/*
 * Preview for any map item model that adds nothing to MapItemPreview.
 */
using Elravan.EventSystems;

using Evtedor.Models;
using Evtedor.Views.Common;
using Evtedor.Views.Behaviours;

namespace Evtedor.Views.Preview
{
	public class CommonItemPreview : MapItemPreview<IMapItemModel>
	{
	}
}
