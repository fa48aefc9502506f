/*
 * Displays one inbox message with its title, an optional period line, body text and an image, and
 * binds each text property to the view model property of the same name. After creation it asks the
 * view model to load the image. When loading reports back, it scrolls the body to the top at the
 * end of that frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Locale;
using Evtedor.Utils;

namespace Evtedor.Gui.Controllers.Inbox
{
    [Resource("Gui/InboxWindow/InboxTopView")]
    class InboxTopView : GuiView<InboxTopViewModel>
    {
        [SerializeField]
        private Text _title;
        [SerializeField]
        private GameObject _periodObject;
        [SerializeField]
        private Text _periodValue;
        [SerializeField]
        private Text _bodyText;
        [SerializeField]
        private Image _image;
        [SerializeField]
        private ScrollRect _scrollRect;

        public String Title
        {
            get { return _title.text; }
            set { _title.text = value; }
        }
        public String PeriodValue
        {
            get { return _periodValue.text; }
            set { _periodValue.text = value; }
        }
        public String Text
        {
            get { return _bodyText.text; }
            set { _bodyText.text = value; }
        }
        
        public Boolean HasPeriod
        {
            // HasPeriod reads and sets the period object's own active flag, so hiding that object
            // hides both the label and its value.
            get { return _periodObject.activeSelf; }
            set { _periodObject.SetActive(value); }
        }


        protected override void PrepareBindings()
        {
            base.PrepareBindings();
            Bind(() => Title, vm => vm.Title);
            Bind(() => PeriodValue, vm => vm.PeriodValue);
            Bind(() => Text, vm => vm.Text);
            Bind(() => HasPeriod, vm => vm.HasPeriod);
        }

        public override void OnCreate()
        {
            base.OnCreate();
            ViewModel.TryLoadImage(_image, () => {
                // The scroll is started as a coroutine on this behaviour from the image-load
                // callback, so it happens only after the image has been handed to the Image
                // component.
                if (gameObject != null) StartCoroutine(ScrollUp());
            });
        }

        public IEnumerator ScrollUp()
        {
            // Waiting for the end of the frame puts the scroll after this frame's layout and
            // rendering; 1 is the top of the vertical range.
            yield return new WaitForEndOfFrame();
            _scrollRect.verticalNormalizedPosition = 1;
        }
    }
}
