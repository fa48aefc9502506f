/*
 * Supplies display values for one inbox message: its localized title in upper case, its localized
 * body text, and an optional date range built from the two Unix times stored by Init. Image
 * loading is handed to the data center's inbox model.
 */
using System;
using Elravan.Locale;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Utils;

namespace Evtedor.Gui.Controllers.Inbox
{
    class InboxTopViewModel : ViewModelBase
    {
        private long? _periodStart;
        private long? _periodEnd;

        public InboxTopViewModel(IViewModelFactory factory)
            : base (factory)
		{ }

        public void Init(InboxMessage message, long? periodStart = null, long? periodEnd = null)
        {
            Message = message;
            _periodStart = periodStart;
            _periodEnd = periodEnd;
        }

        public Boolean HasPeriod
        {
            // A period counts only when both bounds are given; Init's defaults leave both null,
            // which gives no period.
            get { return _periodStart != null && _periodEnd != null; }
        }

        public String Title
        {
            get { return Elravan.Locale.Locale.TryGet(Message.title).ToUpperInvariant(); }
        }

        public String PeriodValue
        {
            get
            {
                // Returning early when either bound is null also keeps the casts below from
                // running on a null value.
                if (!HasPeriod) return String.Empty;
                DateTime dateStart = Converter.GetDateTimeFromUnixTime((long)_periodStart);
                DateTime dateEnd = Converter.GetDateTimeFromUnixTime((long)_periodEnd);
                // Each date prints as day/month/year with no zero padding, and the start and end
                // are joined by " - ".
                return string.Format("{0}/{1}/{2} - {3}/{4}/{5}", dateStart.Day, dateStart.Month, dateStart.Year, dateEnd.Day, dateEnd.Month, dateEnd.Year);
            }
        }

        public String Text
        {
            // The leading newline puts an empty line above the description in the body text.
            get { return "\n"+ Elravan.Locale.Locale.TryGet(Message.description); }
        }

        public InboxMessage Message { get; private set; }

        public void TryLoadImage(Image image, Action callback = null)
        {
            DataCenter.InboxModel.TryLoadSpriteToImage(Message, image, callback);
        }
    }

}
