/*
 * Requests deletion of one personal notification by sending the session id and message id as two
 * named variables to the endpoint chosen by its URL type.
 */
namespace Evtedor.Initialization {
	using System.Collections.Generic;
	using Elravan.Server;
	using Elravan.Network;

	internal class DeletePersonalNotificationRequest : HttpRequest {

		public readonly string MessageId;
		public readonly string SessionId;

		public DeletePersonalNotificationRequest(string sessionId, string messageId) : base(UrlType.DELETE_PERSONAL_NOTIFICATION, "Delete Personal Notification Request") {
			SessionId = sessionId;
			MessageId = messageId;
		}

		/// <summary>
		/// The field list is built anew on each call from the two readonly ids.
		/// </summary>
		protected override List<IHttpField> GenerateRequestFields() {
			return new List<IHttpField> {
				new HttpVariable ("sessionId", this.SessionId),
				new HttpVariable ("messageId", this.MessageId)
			};
		}
	}
}
