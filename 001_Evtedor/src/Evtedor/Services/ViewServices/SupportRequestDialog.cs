using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Elravan.Locale;
using Elravan.Log;
using Elravan.Network;
using Elravan.Network.WebRequestBridge;
using Elravan.Server;
using Evtedor.Configuration;
using Evtedor.Gui;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Services.ViewServices
{
    /// <summary>
    /// Asks the player to write to support: the player picks one of the options of the ticket
    /// field that the server names (ZdeskTicketFields) and writes a message; sending posts the
    /// ticket to the Zendesk address of the config (zdeskUrl). An empty message is not sent.
    /// </summary>
    [Resource("Gui/SupportRequestDialog")]
    public class SupportRequestDialog : GuiController
    {
        [SerializeField] private Button _send;
        [SerializeField] private Button _close;
        [SerializeField] private InputField _message;
        [SerializeField] private Toggle _optionPrefab;
        [SerializeField] private Text _errorText;

        private string _fieldId;
        private readonly List<KeyValuePair<Toggle, string>> _options = new List<KeyValuePair<Toggle, string>>();

        public override void OnCreate()
        {
            base.OnCreate();
            _send.onClick.AddListener(OnSend);
            _close.onClick.AddListener(Close);
            _optionPrefab.gameObject.SetActive(false);
            _errorText.text = string.Empty;

            var request = new HttpRequest(UrlType.ZdeskTicketFields, "Zendesk ticket fields", "GET");
            request.Complete += OnFieldOptionsLoaded;
            request.Start();
        }

        /// <summary>
        /// The answer names the ticket field and its options: {"fieldId": ..., "options": [{"name":
        /// locale key, "value": ...}]}; one toggle an option, the first one on.
        /// </summary>
        private void OnFieldOptionsLoaded(HttpRequest request)
        {
            var answer = request.JsonBody;
            if (answer == null || this == null)
                return;
            _fieldId = Convert.ToString(answer["fieldId"]);
            foreach (var option in ((IEnumerable<object>) answer["options"]).Cast<Dictionary<string, object>>())
            {
                var toggle = _optionPrefab.InstantiateInParent<Toggle>(_optionPrefab.transform.parent);
                toggle.gameObject.SetActive(true);
                toggle.GetComponentInChildren<Text>().text = Locale.TryGet((string) option["name"]);
                toggle.isOn = _options.Count == 0;
                // One option at a time: turning one on turns the others off.
                toggle.onValueChanged.AddListener(on =>
                {
                    if (on)
                        _options.Where(o => o.Key != toggle).ToList().ForEach(o => o.Key.isOn = false);
                });
                _options.Add(new KeyValuePair<Toggle, string>(toggle, (string) option["value"]));
            }
        }

        private void OnSend()
        {
            var message = _message.text == null ? string.Empty : _message.text.Trim();
            if (message.Length == 0)
            {
                _errorText.text = Locale.TryGet("support_empty_message");
                return;
            }

            var fields = new List<IHttpField>
            {
                new HttpVariable("subject", Locale.TryGet("support_ticket_subject", TryGetUserId())),
                new HttpVariable("body", message),
                new HttpVariable("userId", TryGetUserId()),
                new HttpVariable("locale", Locale.Current != null ? Locale.Current.ZenDeskLocale : null),
                new HttpVariable("version", Config.Instance.Version)
            };
            var chosen = _options.FirstOrDefault(o => o.Key.isOn);
            if (_fieldId != null && chosen.Key != null)
                fields.Add(new HttpVariable("custom_fields[" + _fieldId + "]", chosen.Value));
            var body = string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Name) + "=" + Uri.EscapeDataString(f.Value ?? string.Empty)).ToArray());

            var loader = new RawLoader("Zendesk ticket");
            loader.Complete += l => Close();
            loader.Error += l =>
            {
                Tracer.LogWarning("Support ticket not sent: " + l.ErrorMessage, TagType.Network);
                _errorText.text = Locale.TryGet("support_send_error");
            };
            loader.Load(WebRequestFactory.Instance.CreateWebRequest(Config.Instance.ZdeskUrl, Encoding.UTF8.GetBytes(body)));
        }
    }
}
